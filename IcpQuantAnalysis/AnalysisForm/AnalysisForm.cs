/*
 * Hosts the main analysis window and also takes commands from another process. WM_COPYDATA
 * messages carry a command number and, for most commands, a tab-separated ANSI string. Each action
 * command sets its own busy flag and queues its work with BeginInvoke, so the sender gets its
 * reply at once. Status queries read those flags, and the queued methods clear them in finally
 * blocks. The queued work checks the batch and method-editing state, then calls helpers or
 * commands on IUiState, showing known exceptions and rethrowing others. The rest of the form swaps
 * between batch and method dock layouts, saves them per UI culture and keeps the titles current.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.ComponentModel;
using System.Threading;
using System.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// m_uiState, which every queued command receives, is set from outside through UiState after
  /// construction. The DataNavigator given to the constructor supplies PresentationState and the
  /// command context that the handlers and title methods read.
  /// </summary>
  public class AnalysisForm : Form
  {
    #region Process Define

    #region Private Const
    // name of acq exe file.
    private const string AcqExeName = "MSTOP";
    /// <summary>
    /// Trace categories: every trace line in this class is tagged with one of these prefixes
    /// followed by CatBase, so CatEnter reads "[ENTER] QuantAnalysis".
    /// </summary>
    private const string CatBase = "QuantAnalysis";
    private const string CatError = "[ERROR] " + CatBase;
    private const string CatWarning = "[WARNING] " + CatBase;
    private const string CatVerbose = "[VERBOSE] " + CatBase;
    private const string CatEnter = "[ENTER] " + CatBase;
    private const string CatFinish = "[FINISH] " + CatBase;
    /// <summary>
    /// Per-culture layout file names, filled with the Name of the current UI culture. Under en-US
    /// the batch layout is layout.en-US.config and the method layout is layout.method.en-US.config,
    /// both in the user configuration folder.
    /// </summary>
    private const string LayoutFileNameFormat = "layout.{0}.config";
    private const string LayoutMethodFileNameFormat = "layout.method.{0}.config";
    /// <summary>
    /// Toolbar state file name, with no extension; OnClosed saves it and InitDockState loads it,
    /// e.g. toolbars.en-US.
    /// </summary>
    private const string ToolbarFileNameFormat = "toolbars.{0}";
    #endregion

    #region WindowProc
    /// <summary>
    /// The base form handles every message first, then only WM_COPYDATA is acted on. Because
    /// m.Result is written after base.WndProc, the reply codes set below are what the sender
    /// receives; cases that set no code leave the base result in place.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      base.WndProc(ref m);
      if (m.Msg != 0x4A) // WM_COPYDATA
        return;

      // m.LParam is point to SendData In SendDataStruct, dwdata is Command, lpData is SendData
      COPYDATASTRUCT cds = new COPYDATASTRUCT();
      // Copies the sender's structure out of LParam. The data behind lpData is only valid while
      // this message is being handled, so every case that needs the text converts it with
      // PtrToStringAnsi here, before any work is queued.
      cds = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
      // dwData selects the command; the switch covers 0 to 32, and any other value falls through
      // with no reply code.
      int dwData = cds.dwData.ToInt32();

      // Query cases answer through m.Result, with a pair of codes for each question. Action cases
      // queue work and return at once, so the sender learns of completion only by polling, for
      // example with case 21 or case 23.
      switch (dwData)
      {
        // Busy query: 101 while any queued command or a script is running, as IsProcRunning
        // reports, and 102 otherwise.
        case 0:
          if (IsProcRunning)
            m.Result = (IntPtr)101;
          else
            m.Result = (IntPtr)102;
          break;

        // Asks the command context instead of the form's own flags: 103 while a command is
        // running, 104 otherwise.
        case 1:
          if (IsCommnadRunning)
            m.Result = (IntPtr)103;
          else
            m.Result = (IntPtr)104;

          break;

        case 2:
          // The text is "path<TAB>TRUE" or "path<TAB>FALSE"; _ProcOpenBatchRun parses it.
          ProcOpenBatchRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 3:
          ProcNewBatchRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 4:
          ProcImportSamplesRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 5:
          ProcAnalyzeBatchRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 6:
          ProcSaveBatchRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 7:
          ProcEditMethodRun(m_uiState);
          break;

        case 8:
          // Commands 8 and 9 share one handler. The last argument chooses import with standards
          // (9) or without them (8), and it also chooses which busy flag marks the run.
          ProcImportMethodRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState, false);
          break;

        case 9:
          ProcImportMethodRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState, true);
          break;

        case 10:
          ProcImportStdRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 11:
          // withStd is fixed at false for this command, so the helper is always told to import
          // without standards.
          ProcImportMethodFromCalRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState, false);
          break;

        case 12:
          ProcVerifyQCMethodRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 13:
          // 105 while a method is being edited, 106 otherwise.
          if (m_dataNavigator.PresentationState.EditingMethod)
            m.Result = (IntPtr)105;
          else
            m.Result = (IntPtr)106;
          break;

        case 14:
          // 107 only when the last open or new batch succeeded and nothing is queued or scripted.
          // While an open is queued, m_isFileOpened has already been cleared, so the reply is 108.
          if (m_isFileOpened && !IsProcRunning)
            m.Result = (IntPtr)107;
          else
            m.Result = (IntPtr)108;
          break;

        case 15:
          ProcGetFQMassListRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 16:
          ProcInputAcqKeywordRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 17:
          ProcCreateBatchFromCSCalibRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 18:
          ProcCreateBatchReportRun(m_uiState);
          break;

        case 19:
          ProcOnlineStartRun(m_uiState);
          break;

        case 20:
          ProcFocusOnDARun(m_uiState, m.WParam); // The wparam is window handle of top window
          break;

        case 21:
          // While work is queued this case writes no reply code and leaves m_importedSamplesDone
          // untouched.
          if (IsProcRunning) break;
          // A one-shot flag: the first query after a successful import gets 109 and clears the
          // flag, so a second query gets 110 until another import succeeds.
          if (m_importedSamplesDone)
          {
            m.Result = (IntPtr)109;
            lock(this) { m_importedSamplesDone = false; }
          }
          else
            m.Result = (IntPtr)110;
          break;

        case 22:
          if (IsProcRunning) break;
          IUiState state = m_uiState;
          // The reply compares mode strings against the enum names. 111 means Spectrum, 112 means
          // TimeResolved, and any other text, including an empty string, gives 113.
          string mode = state.DataModeOfSampleInBatch;
          if (mode == DataModeOfSample.Spectrum.ToString())
            m.Result = (IntPtr)111;
          else if (mode == DataModeOfSample.TimeResolved.ToString())
            m.Result = (IntPtr)112;
          else
            m.Result = (IntPtr)113;
          break;

        case 23:
          if (IsProcRunning) break;
          // Same one-shot pattern as case 21: 114 once after a save, then 115. _ProcSaveBatchRun
          // also sets m_saveDone when no batch is open, so that case reports done as well.
          if (m_saveDone)
          {
            m.Result = (IntPtr)114;
            lock (this) { m_saveDone = false; }
          }
          else
            m.Result = (IntPtr)115;
          break;

        case 24:
          ProcCloseBatchRun(m_uiState);
          break;

        case 25:
          ProcExitMethodRun(m_uiState);
          break;

        case 26:
          ProcAcquisitionStartRun(m_uiState);
          break;

        case 27:
          ProcAcquisitionEndRun(m_uiState);
          break;

        case 28:
          ProcAcquisitionAbortRun(m_uiState);
          break;

        case 29:
          ProcValidateMethodRun(Marshal.PtrToStringAnsi(cds.lpData), m_uiState);
          break;

        case 30:
          // 116 when the batch has unsaved changes, 117 otherwise.
          if (m_dataNavigator.PresentationState.IsBatchDirty)
            m.Result = (IntPtr)116;
          else
            m.Result = (IntPtr)117;
          break;

        case 31:
          ProcManualAcqDataEndRun(m_uiState);
          break;

        case 32:
          ProcUserChangeRun(m_uiState);
          break;
      }
    }
    #endregion

    #region ProcOpenBatchRun
    /// <summary>
    /// Every queued command below follows one pattern. The plain method runs inside WndProc, sets
    /// the busy flag under the lock and queues the underscore method on the UI thread. The
    /// underscore method does the work and clears the flag in finally, so the flag covers the span
    /// from receipt to completion even when the work throws.
    /// </summary>
    private delegate void ProcOpenBatchCallBack(string tabData, IUiState uiState);
    private bool m_procOpenBatchRunning = false;
    private void ProcOpenBatchRun(string tabData, IUiState uiState)
    {
      lock (this)
      {
        // The flag is set before queuing, so a busy query sent straight after this command already
        // sees it. m_isFileOpened is cleared, so case 14 reports no open file until the open
        // succeeds.
        m_procOpenBatchRunning = true;
        m_isFileOpened = false;
      }
      ProcOpenBatchCallBack callback = _ProcOpenBatchRun;
      // BeginInvoke returns at once. Because WndProc already runs on the UI thread, the work runs
      // later on that same thread, after this message has been handled and replied to.
      this.BeginInvoke(callback, tabData, uiState);
    }

    private void _ProcOpenBatchRun(string tabData, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcOpenBatchRun", CatEnter);

        // Validate the scenario
        if (uiState.EditingMethod)
        {
          // Opening is refused while a method is being edited; the user has to go back to the
          // batch view first.
          uiState.ShowMessage("Return Batch-At-A-Glance", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Parse the full path of file
        string[] inputs = tabData.Split('\t');
        // Exactly two fields are expected. For "C:\A\B\C.x<TAB>TRUE" the path is C:\A\B\C.x and
        // TIPFlag is true; an extra tab or a missing flag field is rejected here.
        if (inputs.Length != 2)
        {
          uiState.ShowMessage("Internal Error. Send data is invalid", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        string fullPath = inputs[0];
        // Only the exact upper-case text TRUE sets the flag; "True" or "true" gives false.
        bool TIPFlag = (inputs[1] == "TRUE");

        string fileName = System.IO.Path.GetFileName(fullPath);
        // The batch lives two folder levels above the file. For C:\A\B\C.x, fileName is C.x and
        // parentPath is C:\A. For C:\C.x the second GetDirectoryName of "C:\" returns null, which
        // the check below rejects.
        string parentPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(fullPath));

        if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(parentPath))
        {
          uiState.ShowMessage("File or Batch name is null...", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // The file tested is the one that GetBatchFilePath builds from the two parts, not fullPath
        // itself.
        if (!File.Exists(UiFileUtilities.GetBatchFilePath(parentPath, fileName)))
        {
          uiState.ShowMessage("Batch NOT found: " + UiFileUtilities.GetBatchFilePath(parentPath, fileName),
            null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // Invoke openbatch da command
        try
        {
          // m_isFileOpened becomes true only when the helper returns true; a false return leaves
          // it false and shows no message here.
          if (OpenBatchHelper.ScriptDo(uiState, parentPath, fileName, TIPFlag))
          {
            lock (this)
            {
              m_isFileOpened = true;
            }
          }
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          // FindKnownExceptions looks for a SecurityException or an ApplicationCommandException in
          // ex. When one is found, the message is shown and the method returns normally. Any other
          // exception is rethrown out of the queued callback, after finally has cleared the busy
          // flag.
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        // Runs on every path, including the early returns and rethrows above, so the busy flag is
        // cleared whenever the work ends.
        lock (this)
        {
          m_procOpenBatchRunning = false;
        }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcOpenBatchRun", CatFinish);
      }
    }
    #endregion

    #region ProcNewBatchRun
    private delegate void ProcNewBatchCallBack(string newFolder, IUiState uiState);
    private bool m_procNewBatchRunning = false;
    /// <summary>
    /// Same queuing pattern as opening a batch; the text is "folder&lt;TAB&gt;TRUE" or
    /// "folder&lt;TAB&gt;FALSE".
    /// </summary>
    private void ProcNewBatchRun(string tabData, IUiState uiState)
    {
      lock (this)
      {
        m_procNewBatchRunning = true;
        m_isFileOpened = false;
      }
      ProcNewBatchCallBack callback = _ProcNewBatchRun;
      this.BeginInvoke(callback, tabData, uiState);
    }

    private void _ProcNewBatchRun(string tabData, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcNewbatchRun", CatEnter);

        // Validate the scenario
        if (uiState.EditingMethod)
        {
          uiState.ShowMessage("Return Batch-At-A-Glance", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Parse the full path of folder
        string[] inputs = tabData.Split('\t');
        if (inputs.Length != 2)
        {
          uiState.ShowMessage("Internal Error. Send data is invalid", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        string fullPath = inputs[0];
        bool TIPFlag = (inputs[1] == "TRUE");
        string folderName = fullPath;
        // The batch file name comes from the folder. For C:\data\Run1.b the name is Run1, a dot
        // and UiFileUtilities.BatchFileExtension. The folder itself is passed on as given, and
        // unlike opening a batch nothing here checks that it exists.
        string batchName = string.Format("{0}.{1}", System.IO.Path.GetFileNameWithoutExtension(folderName), UiFileUtilities.BatchFileExtension);

        // Invoke newbatch da command
        try
        {
          if (NewBatchHelper.ScriptDo(uiState, folderName, batchName, TIPFlag))
          {
            lock (this)
            {
              m_isFileOpened = true;
            }
          }
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this)
        {
          m_procNewBatchRunning = false;
        }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcNewBatchRun", CatFinish);
      }
    }
    #endregion

    #region ProcImportSamplesRun
    private delegate void ProcImportSamplesCallBack(string tabedFiles, IUiState uiState);
    private bool m_procImportSamplesRunning = false;
    private void ProcImportSamplesRun(string tabedFiles, IUiState uiState)
    {
      lock (this) { m_procImportSamplesRunning = true; }
      ProcImportSamplesCallBack callback = _ProcImportSamplesRun;
      this.BeginInvoke(callback, tabedFiles, uiState);
    }

    private void _ProcImportSamplesRun(string tabedFiles, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcImportSamplesRun", CatEnter);

        // Validate the scenario
        if (!uiState.HasBatch)
        {
          uiState.ShowMessage("Batch Table has not opened.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        if (uiState.EditingMethod)
        {
          uiState.ShowMessage("Return Batch-At-A-Glance", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Parse the full path of folder
        string[] inputs = tabedFiles.Split('\t');
        // The layout is "std<TAB>collectionEnd<TAB>file1<TAB>file2...". A minimum of three fields
        // means at least one file.
        if (inputs.Length < 3)
        {
          uiState.ShowMessage("Internal Error. Send data is wrong!", null, MessageBoxButtons.OK, MessageBoxIcon.Error);//Send data is wrong
          return;
        }
        // Both flags need the exact text TRUE; any other text gives false.
        bool withStd = (inputs[0] == "TRUE");
        bool collectionEnd = (inputs[1] == "TRUE");

        List<string> files = new List<string>();
        int checkdoIndex = 1;
        // The loop starts at 1 and skips index 1, so files are inputs[2] onward. For
        // "TRUE<TAB>FALSE<TAB>a<TAB>b", files becomes [a, b].
        for (int index = 1; index < inputs.Length; index++)
        {
          if (index == checkdoIndex) { continue; }
          files.Add(inputs[index]);
        }

        if (files.Count == 0)
        {
          uiState.ShowMessage("Internal Error. Imported files is null or nothing", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Ensure to analyze
        if (withStd && uiState.IsAnalyzeDirty)
        {
          // When standards are requested and the analysis is out of date, the batch is processed
          // first. A false result or an exception is only traced, and the import still goes ahead.
          bool analyzeSucceeded = false;
          try { analyzeSucceeded = uiState.ProcessBatch(false); }
          catch (Exception ex) { Trace.WriteLineIf(ts.TraceError, ex.Message, CatError); }
          if (!analyzeSucceeded)   // Fail to analyze; continue user's operatoin
            Trace.WriteLineIf(ts.TraceError, "Analyze Fail...", CatError);
        }

        try
        {
          // m_importedSamplesDone is set only after the helper returns without throwing. It stays
          // set until case 21 reports it.
          AddSamplesHelper.Do(uiState, collectionEnd, files.ToArray());
          lock(this) { m_importedSamplesDone = true; }
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this)
        {
          m_procImportSamplesRunning = false;
        }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcImportSamplesRun", CatFinish);
      }
    }
    #endregion

    #region ProcAnalyzeBatchRun
    private delegate void ProcAnalyzeBatchCallBack(string dataFile, IUiState uiState);
    private bool m_procAnalyzeBatchRunning = false;
    private void ProcAnalyzeBatchRun(string dataFile, IUiState uiState)
    {
      lock (this) { m_procAnalyzeBatchRunning = true; }
      ProcAnalyzeBatchCallBack callback = _ProcAnalyzeBatchRun;
      this.BeginInvoke(callback, dataFile, uiState);
    }

    private void _ProcAnalyzeBatchRun(string dataFile, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcAnalyzeBatch", CatEnter);

        if (!uiState.HasBatch)
        {
          uiState.ShowMessage("Batch Table has not opened.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        if (uiState.EditingMethod)
        {
          uiState.ShowMessage("Return Batch-At-A-Glance", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Get sample id
        short sampleID = uiState.GetSampleIDFrom(dataFile);

        // Only the sample that matches the data file is processed. A false result is traced and
        // ends the method with no reorder and no report, unlike the sample import, where a failed
        // analysis is ignored.
        try
        {
          bool optimized = uiState.ProcessBatch(false, sampleID, false, false);
          if (!optimized)
          {
            Trace.WriteIf(ts.TraceError, "Fail process...", CatError);
            return;
          }
        }
        catch (Exception exp)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(exp, typeof(SecurityException),
              typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(exp);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }

        // Reordering the worktable is best effort: any exception is traced, and the report is
        // still created.
        try { uiState.WorktablePane.ResetSamplesOrder(); }
        catch (Exception ex) { Trace.WriteLineIf(ts.TraceError, ex.Message, CatError); }

        try
        {
          // Generate Batch Report
          IReportInfo info = uiState.GetReportInfo(new short[] { sampleID });
          // A report for this sample alone, since the id list holds the single sampleID.
          SequenceReportManager.DoCreateSampleReport(info);
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
              typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procAnalyzeBatchRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcAnalyzeBatch", CatFinish);
      }
    }
    #endregion

    #region ProcSaveBatchRun
    private delegate void ProcSaveBatchCallBack(string askUserToSave, IUiState uiState);
    private bool m_procSaveBatchRunning = false;
    private void ProcSaveBatchRun(string askUserToSave, IUiState uiState)
    {
      lock (this) { m_procSaveBatchRunning = true; }
      ProcSaveBatchCallBack callback = _ProcSaveBatchRun;
      this.BeginInvoke(callback, askUserToSave, uiState);
    }

    private void _ProcSaveBatchRun(string askUserToSave, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcSaveBatchRun", CatEnter);

        // With no batch open there is nothing to save, so the save still counts as done for case
        // 23.
        if (!uiState.HasBatch)
        {
          lock (this) { m_saveDone = true; }
          return;
        }
        if (uiState.EditingMethod)
        {
          uiState.ShowMessage("Return Batch-At-A-Glance", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // An out-of-date analysis is processed before saving. If that returns false the save is
        // skipped and m_saveDone stays false.
        if (uiState.IsAnalyzeDirty)
          if (!uiState.ProcessBatch(false))
            return;

        try
        {
          // ToLower makes the match case-insensitive: "True" and "TRUE" both ask the user, and any
          // other text saves without asking.
          bool bAskUser = (askUserToSave.ToLower() == "true"); // The value of askUserBeforeSave is "True" or "False".
          SaveCloseBatchHelper.Save(uiState, bAskUser);
          lock (this) { m_saveDone = true; }
        }
        catch (Exception ex)
        {
          // Unlike most commands, a known exception here is only traced, not shown, and the method
          // returns quietly with m_saveDone unchanged.
          Trace.WriteLineIf(ts.TraceError, ex.Message, CatError);
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
              typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procSaveBatchRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcSaveBatchRun", CatFinish);
      }
    }
    #endregion

    #region ProcEditMethodRun
    private delegate void ProcEditMethodCallBack(IUiState uiState);
    private bool m_procEditMethodRunning = false;
    private void ProcEditMethodRun(IUiState uiState)
    {
      lock (this) { m_procEditMethodRunning = true; }
      ProcEditMethodCallBack callback = _ProcEditMethodRun;
      this.BeginInvoke(callback, uiState);
    }

    private void _ProcEditMethodRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcEditMethodRun", CatEnter);

        // Verify scenario
        if (!uiState.HasBatch)
        {
          uiState.ShowMessage("Batch Table has not opened.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        // A second edit session cannot be started while one is running.
        if (uiState.EditingMethod)
        {
          uiState.ShowMessage("You already enter Method Edit", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Invoke command
        using (new ShowWaitCursor())
        {
          // The wait cursor covers both commands. Editing has to start before the method can be
          // imported from the current sample. If the start fails with a known exception, the
          // import is not attempted.
          try
          {
            uiState.ExecuteCommand(typeof(CmdIcpStartMethodEditing));
          }
          catch (Exception ex)
          {
            // process know exception
            Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
            if (exs != null && 0 < exs.Length)
            {
              uiState.ShowExceptionMessage(ex);
              return;
            }
            // otherwise, rethrow the original exception
            throw;
          }
          try
          {
            // Loads the method from the batch and sample currently selected in uiState.
            uiState.ExecuteCommand(typeof(CmdIcpImportMethodFromSample), uiState.CurrentBatchId, uiState.CurrentSampleId);
          }
          catch (Exception ex)
          {
            // process know exception
            Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
            if (exs != null && 0 < exs.Length)
            {
              uiState.ShowExceptionMessage(ex);
              return;
            }
            // otherwise, rethrow the original exception
            throw;
          }
        }

        // Reached only when both commands succeed, because every failure path above returns or
        // throws first.
        uiState.MethodTablePane.TaskMode = MethodEditTaskMode.OptionalEdit;
      }
      finally
      {
        lock (this) { m_procEditMethodRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcEditMethod", CatFinish);
      }
    }
    #endregion

    #region ProcImportMethodRun
    /// <summary>
    /// Read by OnMethodEditingStarted and OnMethodEditingEnding. Those handlers skip the batch and
    /// method layout swap while any of the import flags is set.
    /// </summary>
    private bool m_procImportMethodRunnig = false;
    private bool m_procImportMethodAndStdRunning = false;
    private delegate void ProcImportMethodCallBack(string fullPath, IUiState uiState, bool withStd);
    private void ProcImportMethodRun(string fullPath, IUiState uiState, bool withStd)
    {
      lock (this)
      {
        // withStd picks which of the two flags marks this run, so commands 8 and 9 are tracked
        // separately.
        if (withStd)
          m_procImportMethodAndStdRunning = true;
        else
          m_procImportMethodRunnig = true;
      }
      ProcImportMethodCallBack callback = _ProcImportMethodRun;
      this.BeginInvoke(callback, fullPath, uiState, withStd);
    }

    private void _ProcImportMethodRun(string fullPath, IUiState uiState, bool withStd)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcImportMethodRun", CatEnter);

        // Validate the scenario
        if (!uiState.HasBatch)
        {
          uiState.ShowMessage("Batch Table has not opened.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        // Allowed either inside an edit session or when one can be started.
        if (!uiState.EditingMethod && !uiState.CanEditMethod)
        {
          uiState.ShowMessage("Can not Import Method.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        string fileName = System.IO.Path.GetFileName(fullPath);
        // Same two-levels-up split as opening a batch, followed by the same existence check
        // against the built batch file path.
        string parentPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(fullPath));

        if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(parentPath))
        {
          uiState.ShowMessage("File or Batch name is null...", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        if (!File.Exists(UiFileUtilities.GetBatchFilePath(parentPath, fileName)))
        {
          uiState.ShowMessage("Batch NOT found: " + UiFileUtilities.GetBatchFilePath(parentPath, fileName),
            null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        try
        {
          // The helper receives the inverse of withStd. After the import, if the worktable is
          // grouped and no sample is selected (id 0), VerifyNavigateWorktableRow re-checks the
          // selected row.
          OpenMethodHelper.Do(uiState, !withStd, parentPath, fileName);
          if (uiState.WorktablePane.GroupByStyle && uiState.CurrentSampleId == 0)
            uiState.WorktablePane.VerifyNavigateWorktableRow();
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this)
        {
          if (withStd)
            m_procImportMethodAndStdRunning = false;
          else
            m_procImportMethodRunnig = false;
        }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcImportMethodRun", CatFinish);
      }
    }
    #endregion

    #region ProcImportStdRun
    private bool m_procImportStdRunning = false;
    private delegate void ProcImportStdCallBack(string fullPath, IUiState uisState);
    private void ProcImportStdRun(string fullPath, IUiState uiState)
    {
      lock (this)
        m_procImportStdRunning = true;
      ProcImportStdCallBack callback = _ProcImportStdRun;
      this.BeginInvoke(callback, fullPath, uiState);
    }

    private void _ProcImportStdRun(string batchFolder, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcImportStdRun", CatEnter);

        // Validate the scenario
        if (!uiState.HasBatch)
        {
          uiState.ShowMessage("Batch Table has not opened.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        if (!uiState.EditingMethod && !uiState.CanEditMethod)
        {
          uiState.ShowMessage("Can not Import Method.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // The folder text is taken as given: only null or empty text is rejected, and nothing
        // checks that the folder exists.
        if (string.IsNullOrEmpty(batchFolder))
        {
          uiState.ShowMessage("batch folder is null...", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
       
        try
        {
          OpenStdMethodHelper.Do(uiState, batchFolder, uiState.CurrentBatchId);
          if (uiState.WorktablePane.GroupByStyle && uiState.CurrentSampleId == 0)
            uiState.WorktablePane.VerifyNavigateWorktableRow();
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this)
          m_procImportStdRunning = false;
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcImportStdRun", CatFinish);
      }
    }
    #endregion

    #region ProcImportMethodFromCalRun
    private bool m_procImportMethodFromCalRunning = false;
    private delegate void ProcImportMethodFromCalCallBack(string fullPath, IUiState uiState, bool withStd);
    private void ProcImportMethodFromCalRun(string fullPath, IUiState uiState, bool withStd)
    {
      lock (this)
        m_procImportMethodFromCalRunning = true;
      ProcImportMethodFromCalCallBack callback = _ProcImportMethodFromCalRun;
      this.BeginInvoke(callback, fullPath, uiState, withStd);
    }

    private void _ProcImportMethodFromCalRun(string fullPath, IUiState uiState, bool withStd)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcImportMethodFromCalRun", CatEnter);

        // Validate the scenario
        if (!uiState.HasBatch)
        {
          uiState.ShowMessage("Batch Table has not opened.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        if (!uiState.EditingMethod && !uiState.CanEditMethod)
        {
          uiState.ShowMessage("Can not Import Method.", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // GetFullPath turns a relative text into an absolute path under the process's current
        // directory; an absolute path comes back normalized.
        string folderPath = System.IO.Path.GetFullPath(fullPath);

        if (string.IsNullOrEmpty(folderPath) || string.IsNullOrEmpty(folderPath))
        {
          uiState.ShowMessage("File is null...", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // The target here is a folder, not a batch file as in the other method imports.
        if (!Directory.Exists(folderPath))
        {
          uiState.ShowMessage(".C Folder NOT found: " + folderPath, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        try
        {
          // The method is imported from that folder into the current batch.
          OpenMethodHelper.FromCalDo(uiState, !withStd, folderPath, uiState.CurrentBatchId);
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this)
        {
          m_procImportMethodFromCalRunning = false;
        }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcImportMethodFromCalRun", CatFinish);
      }
    }
    #endregion

    #region ProcVerifyQCMethodRun
    private delegate void ProcVerifyQCMethodCallBack(string tabedText, IUiState uiState);
    private bool m_procVerifyQCMethodRunning = false;
    private void ProcVerifyQCMethodRun(string tabedText, IUiState uiState)
    {
      lock (this) { m_procVerifyQCMethodRunning = true; }
      ProcVerifyQCMethodCallBack callback = _ProcVerifyQCMethodRun;
      this.BeginInvoke(callback, tabedText, uiState);
    }

    private void _ProcVerifyQCMethodRun(string tabedText, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcVerifyQCMethodRun", CatEnter);
        string[] inputs = tabedText.Split('\t');
        if (inputs == null || inputs.Length == 0)
        {
          uiState.ShowMessage("Internal Error. Data is null or nothing", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        List<string> files = new List<string>();
        // The first two fields are passed separately and the rest form the file list. For
        // "A<TAB>B<TAB>f1<TAB>f2" the command receives A, [f1, f2] and B, in that order.
        for (int index = 0; index < inputs.Length; index++)
        {
          if (index == 0 || index == 1) { continue; }
          files.Add(inputs[index]);
        }

        // Invoke CmdVerifyQCMethod
        try
        {
          uiState.ExecuteCommand(typeof(CmdVerifyQCMethod), inputs[0], files.ToArray(), inputs[1]);
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procVerifyQCMethodRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcVerifyQCMethodRun", CatFinish);
      }
    }
    #endregion

    #region ProcGetFQMassListRun
    private delegate void ProcGetFQMassListCallBack(string tabData, IUiState uiState);
    private bool m_procGetFQMassListRunning = false;
    private void ProcGetFQMassListRun(string tabData, IUiState uiState)
    {
      lock (this) { m_procGetFQMassListRunning = true; }
      ProcGetFQMassListCallBack callback = _ProcGetFQMassListRun;
      this.BeginInvoke(callback, tabData, uiState);
    }

    private void _ProcGetFQMassListRun(string tabData, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcGetFQMassListRun", CatEnter);

        // Parse txt along path with tab symbol
        string[] inputs = tabData.Split('\t');
        // Expects the temporary report path, the batch name and the report type.
        if (inputs.Length != 3)
        {
          uiState.ShowMessage("Internal Error. Send data is invalid", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        string txtPath = inputs[0];  // The full path of temp report
        string batchName = inputs[1];  // The batch name
        int type = 0;  // The type of report
        // The type has to parse as a whole number: "2" gives 2, while "x" or a value outside the
        // int range shows the error and stops.
        try { type = Convert.ToInt32(inputs[2]) ; }
        catch
        {
          uiState.ShowMessage("Internal Error. Send data is invalid", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Invoke command
        try
        {
          uiState.ExecuteCommand(typeof(CmdGetFQMassListFromBatch), txtPath, batchName, type);
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procGetFQMassListRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcGetFQMassListRun", CatFinish);
      }
    }
    #endregion

    #region ProcInputAcqKeywordRun
    private delegate void ProcInputAcqKeywordCallBack(string dataFileName, IUiState uiState);
    private bool m_procInputAcqKeywordRunning = false;
    private void ProcInputAcqKeywordRun(string keyword, IUiState uiState)
    {
      lock (this) { m_procInputAcqKeywordRunning = true; }
      ProcInputAcqKeywordCallBack callback = _ProcInputAcqKeywordRun;
      this.BeginInvoke(callback, keyword, uiState);
    }

    /// <summary>
    /// Accepts only the exact text of AcqKeyword.Start or AcqKeyword.End, and returns silently for
    /// anything else, before the batch checks. The keyword is written as the AcqKeyword attribute
    /// of the latest sample in the current batch.
    /// </summary>
    private void _ProcInputAcqKeywordRun(string keyword, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcInputAcqKeywordRun", CatEnter);

        // Validate the scenario
        if (keyword != AcqKeyword.Start.ToString() && keyword != AcqKeyword.End.ToString())
          return;
        if (!uiState.HasBatch)
        {
          uiState.ShowMessage("Batch Table has not opened.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        if (uiState.EditingMethod)
        {
          uiState.ShowMessage("Return Batch-At-A-Glance", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // A negative id means there is no latest sample, so nothing is written.
        short testSampleID = uiState.LatestSampleID;
        if (testSampleID < 0)
          return;

        // Invoke command
        try
        {
          uiState.ExecuteCommand(typeof(CmdSetSampleAttribute), uiState.CurrentBatchId, testSampleID,
            Schema.Batch.AcqKeyword, keyword);
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procInputAcqKeywordRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcInputAcqKeywordRun", CatFinish);
      }
    }
    #endregion

    #region ProcCreateBatchFromCSCalibRun
    private delegate void ProcCreateBatchFromCSCalibCallBack(string tabData, IUiState uiState);
    private bool m_procCreateBatchFromCSCalibRunning = false;
    private void ProcCreateBatchFromCSCalibRun(string tabData, IUiState uiState)
    {
      lock (this) { m_procCreateBatchFromCSCalibRunning = true; }
      ProcCreateBatchFromCSCalibCallBack callback = _ProcCreateBatchFromCSCalibRun;
      this.BeginInvoke(callback, tabData, uiState);
    }

    private void _ProcCreateBatchFromCSCalibRun(string tabData, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcCreateBatchFromCSCalibRun", CatEnter);

        // Parse data
        string[] inputs = tabData.Split('\t');
        // Fields are the sample folder, the batch file and the calibration file, in that order.
        // They go to the command without further checks.
        if (inputs.Length != 3)
        {
          uiState.ShowMessage("Internal Error. Send data is invalid", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        string sampleFolder = inputs[0];
        string batchFile = inputs[1];
        string csCalibFile = inputs[2];

        // Invoke command
        try
        {
          uiState.ExecuteCommand(typeof(CmdCreateBatchFromCSCalib), sampleFolder, batchFile, csCalibFile);
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procCreateBatchFromCSCalibRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcCreateBatchFromCSCalibRun", CatFinish);
      }
    }
    #endregion

    #region ProcCreateBatchReportRun
    private delegate void ProcCreateBatchReportCallBack(IUiState uiState);
    private bool m_procCreateBatchReportRunning = false;
    private void ProcCreateBatchReportRun(IUiState uiState)
    {
      lock (this) { m_procCreateBatchReportRunning = true; }
      ProcCreateBatchReportCallBack callback = _ProcCreateBatchReportRun;
      this.BeginInvoke(callback, uiState);
    }

    private void _ProcCreateBatchReportRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcCreateBatchReportRun", CatEnter);

        // Validate the scenario
        if (!uiState.HasBatch)
        {
          uiState.ShowMessage("Batch Table has not opened.", null, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return;
        }
        if (uiState.EditingMethod)
        {
          uiState.ShowMessage("Return Batch-At-A-Glance", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // A batch holding only the placeholder row gets no report and no message.
        if (uiState.HasOnlyDummyRow)
        {
          return;
        }

        // Generate Batch Report
        try
        {
          // Passes an empty id list, unlike the single-id list that the analyze path passes.
          IReportInfo info = uiState.GetReportInfo(new short[0]);
          SequenceReportManager.DoCreateBatchReport(info);
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
        // The quick report runs only after the main report succeeded, and only when the analysis
        // is up to date.
        if (uiState.IsQuickFQBatchReport && !uiState.IsAnalyzeDirty)
        {
          string printerName = string.Empty;
          // The dialog is created only to read SelectedPrinter and is disposed without being
          // shown; the printer name goes to the quick report.
          using (GenerateReportDialog dialog = new GenerateReportDialog())
          {
            printerName = dialog.SelectedPrinter;
          }
          uiState.GenerateReport.QuickFQBatchReport(printerName);
        }
      }
      finally
      {
        lock (this) { m_procCreateBatchReportRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcCreateBatchReportRun", CatFinish);
      }
    }
    #endregion

    #region ProcOnlineStartRun
    private delegate void ProcOnlineStartCallBack(IUiState uiState);
    private bool m_procOnlineStartRunning = false;

    void ProcOnlineStartRun(IUiState uiState)
    {
      lock (this) { m_procOnlineStartRunning = true; }
      ProcOnlineStartCallBack callback = _ProcOnlineStartRun;
      this.BeginInvoke(callback, uiState);
    }

    void _ProcOnlineStartRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcOnlineStartRun", CatEnter);

        // Set online mode
        m_dataNavigator.PresentationState.SetOnlineMode(this);
        // The main title shows the online or offline caption, so it is rebuilt after the mode
        // changes.
        UpdateMainTitle();
      }
      finally
      {
        lock (this) { m_procOnlineStartRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcOnlineStartRun", CatFinish);
      }
    }
    #endregion

    #region ProcFocusOnDARun
    private delegate void ProcFocusOnDACallBack(IUiState uiState, IntPtr topHwnd);
    private bool m_procFocusOnDARunning = false;

    private void ProcFocusOnDARun(IUiState uiState, IntPtr topHwnd)
    {
      lock (this) { m_procFocusOnDARunning = true; }
      ProcFocusOnDACallBack callback = _ProcFocusOnDARun;
      this.BeginInvoke(callback, uiState, topHwnd);
    }

    private void _ProcFocusOnDARun(IUiState uiState, IntPtr topHwnd)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcFocusOnDARun", CatEnter);

        ActivateDA(topHwnd);
      }
      finally
      {
        lock (this) { m_procFocusOnDARunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcFocusOnDARun", CatFinish);
      }
    }
    #endregion

    #region ProcCloseBatchRun
    private delegate void ProcCloseBatchCallBack(IUiState uiState);
    private bool m_procCloseBatchRunning = false;
    private void ProcCloseBatchRun(IUiState uiState)
    {
      lock (this) { m_procCloseBatchRunning = true; }
      ProcCloseBatchCallBack callback = _ProcCloseBatchRun;
      this.BeginInvoke(callback, uiState);
    }

    private void _ProcCloseBatchRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcCloseBatchRun", CatEnter);

        // Validate the scenario
        if (uiState.EditingMethod)
        {
          uiState.ShowMessage("Return Batch-At-A-Glance", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        // As in the save path, a known exception here is only traced.
        try { SaveCloseBatchHelper.Close(m_uiState); }
        catch (Exception ex)
        {
          Trace.WriteLineIf(ts.TraceError, ex.Message, CatError);
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
              typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procCloseBatchRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcCloseBatchRun", CatFinish);
      }
    }
    #endregion

    #region ProcExitMethodRun
    private delegate void ProcExitMethodCallBack(IUiState uiState);
    private bool m_procExitMethodRunning = false;
    private void ProcExitMethodRun(IUiState uiState)
    {
      lock (this) { m_procExitMethodRunning = true; }
      ProcExitMethodCallBack callback = _ProcExitMethodRun;
      this.BeginInvoke(callback, uiState);
    }

    private void _ProcExitMethodRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcExitMethodRun", CatEnter);

        // Outside an edit session there is nothing to exit.
        if (!uiState.EditingMethod)
          return;
        try { SaveExitMethodHelper.Exit(m_uiState); }
        catch (Exception ex)
        {
          Trace.WriteLineIf(ts.TraceError, ex.Message, CatError);
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
              typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procExitMethodRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcExitMethodRun", CatFinish);
      }
    }
    #endregion

    #region ProcAcquisitionRun
    private delegate void ProcAcquisitionStartCallBack(IUiState uiState);
    private delegate void ProcAcquisitionEndCallBack(IUiState uiState);
    private delegate void ProcAcquisitionAbortCallBack(IUiState uiState);
    private bool m_procAcquisitionStartRunning = false;
    private bool m_procAcquisitionEndRunning = false;
    private bool m_procAcquisitionAbortRunning = false;
    private void ProcAcquisitionStartRun(IUiState uiState)
    {
      lock (this) { m_procAcquisitionStartRunning = true; }
      ProcAcquisitionStartCallBack callback = _ProcAcquisitionStartRun;
      this.BeginInvoke(callback, uiState);
    }

    /// <summary>
    /// Puts the UI into acquisition mode, turns off the worktable's process-order option and resets
    /// two calibration settings: changes no longer apply to the current calibration, and ISTD
    /// changes are scoped to the sample.
    /// </summary>
    private void _ProcAcquisitionStartRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcAcquisitionStartRun", CatEnter);

        // Common
        uiState.SetAcquisitionMode(this);
        // Workable pane
        uiState.WorktablePane.SpecifyProcessOrder = false;
        // Calibration Curve
        CalCurveConfiguration.ApplyChangeToCurretnCal = false;
        CalCurveConfiguration.ApplyISTDChangeScope = ISTDScope.Sample.ToString();
      }
      finally
      {
        lock (this) { m_procAcquisitionStartRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcAcquisitionStartRun", CatFinish);
      }
    }
    
    private void ProcAcquisitionEndRun(IUiState uiState)
    {
      lock (this) { m_procAcquisitionEndRunning = true; }
      ProcAcquisitionEndCallBack callback = _ProcAcquisitionEndRun;
      this.BeginInvoke(callback, uiState);
    }

    private void _ProcAcquisitionEndRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcAcquisitionEndRun", CatEnter);

        // Common
        try
        {
          // GetCustomAction fills script and returns true when one is configured. RunScript
          // ignores a path that does not exist, and any exception escaping it is traced here so
          // that the rest of the end handling still runs.
          string script = string.Empty;
          if (uiState.GetCustomAction(ref script))
            RunScript(uiState, script);
        }
        catch (Exception ex)
        {
          Trace.WriteLineIf(ts.TraceError, ex.Message, CatError);
        }

        // Worktable pane
        uiState.WorktablePane.VerifyNavigateWorktableRow();
        // Acquisition mode is released before the auto-save. OnClosing refuses to close the form
        // while IsAcquisition is set.
        uiState.ReleaseAcqusitionMode(this);

        // Auto save in acquisition end
        AutoSaveInAcqEnd(uiState);
      }
      finally
      {
        lock (this) { m_procAcquisitionEndRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcAcquisitionEndRun", CatFinish);
      }
    }

    private void ProcAcquisitionAbortRun(IUiState uiState)
    {
      lock (this) { m_procAcquisitionAbortRunning = true; }
      ProcAcquisitionAbortCallBack callback = _ProcAcquisitionAbortRun;
      this.BeginInvoke(callback, uiState);
    }

    /// <summary>
    /// The same as the acquisition-end handling, without the custom action script.
    /// </summary>
    private void _ProcAcquisitionAbortRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcAcquisitionAbortRun", CatEnter);

        // Worktable pane
        uiState.WorktablePane.VerifyNavigateWorktableRow();
        uiState.ReleaseAcqusitionMode(this);

        // Auto save in acquisition end
        AutoSaveInAcqEnd(uiState);
      }
      finally
      {
        lock (this) { m_procAcquisitionAbortRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcAcquisitionAbortRun", CatFinish);
      }
    }
    #endregion

    #region ProcValidateMethodRun
    private delegate void ProcValidateMethodCallBack(string tabData, IUiState uiState);
    private bool m_procValidateMethodRunning = false;
    private void ProcValidateMethodRun(string tabData, IUiState uiState)
    {
      lock (this) { m_procValidateMethodRunning = true; }
      ProcValidateMethodCallBack callback = _ProcValidateMethodRun;
      this.BeginInvoke(callback, tabData, uiState);
    }

    private void _ProcValidateMethodRun(string tabData, IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcValidateMethodRun", CatEnter);

        // Parse
        string[] inputs = tabData.Split('\t');
        // Expects the file name, the temporary report path and the full path.
        if (inputs.Length != 3)
        {
          uiState.ShowMessage("Internal Error. Send data is null or nothing", null, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        string fileName = inputs[0];
        string temporaryReport = inputs[1];
        string fullPath = inputs[2];

        // Invoke command
        try
        {
          uiState.ExecuteCommand(typeof(CmdValidateMethod), fileName, temporaryReport, fullPath);
        }
        catch (Exception ex)
        {
          // process know exception
          Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
              typeof(ApplicationCommandException));
          if (exs != null && 0 < exs.Length)
          {
            uiState.ShowExceptionMessage(ex);
            return;
          }
          // otherwise, rethrow the original exception
          throw;
        }
      }
      finally
      {
        lock (this) { m_procValidateMethodRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcValidateMethodRun", CatFinish);
      }
    }
    #endregion

    #region ProcManualAcqDataEndRun
    private delegate void ProcManualAcqDataEndCallBack(IUiState uiState);
    private bool m_procManualAcqDataEndRunning = false;
    private void ProcManualAcqDataEndRun(IUiState uiState)
    {
      lock (this) { m_procManualAcqDataEndRunning = true; }
      ProcManualAcqDataEndCallBack callback = _ProcManualAcqDataEndRun;
      this.BeginInvoke(callback, uiState);
    }

    /// <summary>
    /// Only refreshes the worktable's sample order, and only when a batch is open and no method is
    /// being edited. Refresh errors are traced.
    /// </summary>
    private void _ProcManualAcqDataEndRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcManualAcqDataEndRun", CatEnter);

        // Validate scenario
        if (!uiState.HasBatch || uiState.EditingMethod)
          return;

        // Refresh table
        try { uiState.WorktablePane.ResetSamplesOrder(); }
        catch (Exception ex) { Trace.WriteLineIf(ts.TraceError, ex.Message, CatError); }
      }
      finally
      {
        lock (this) { m_procManualAcqDataEndRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcManualAcqDataEndRun", CatFinish);
      }
    }
    #endregion

    #region ProcUserChangeRun
    private delegate void ProcUserChangeCallBack(IUiState uiState);
    private bool m_procUserChangeRunning = false;
    private void ProcUserChangeRun(IUiState uiState)
    {
      lock (this) { m_procUserChangeRunning = true; }
      ProcUserChangeCallBack callback = _ProcUserChangeRun;
      this.BeginInvoke(callback, uiState);
    }

    /// <summary>
    /// Releases acquisition mode with no other checks.
    /// </summary>
    private void _ProcUserChangeRun(IUiState uiState)
    {
      try
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ProcUserChangeRun", CatEnter);

        // Release acquistion mode
        uiState.ReleaseAcqusitionMode(this);
      }
      finally
      {
        lock (this) { m_procUserChangeRunning = false; }
        Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ProcUserChangeRun", CatFinish);
      }
    }
    #endregion
    #endregion

    #region Private Methods
    /// <summary>
    /// True while any queued command has not finished or the command context is running a script;
    /// WndProc cases 0, 14, 21, 22 and 23 rely on it. False when there is no PresentationState. The
    /// flags are read without the lock that the writers take.
    /// </summary>
    public bool IsProcRunning
    {
      get
      {
        if (PresentationState == null)
          return false;
        return m_procOpenBatchRunning
            || m_procNewBatchRunning
            || m_procImportSamplesRunning
            || m_procAnalyzeBatchRunning
            || m_procSaveBatchRunning
            || m_procEditMethodRunning
            || m_procImportMethodRunnig
            || m_procImportMethodAndStdRunning
            || m_procImportStdRunning
            || m_procImportMethodFromCalRunning
            || m_procVerifyQCMethodRunning
            || PresentationState.Context.RunningScript
            || m_procGetFQMassListRunning
            || m_procInputAcqKeywordRunning
            || m_procCreateBatchFromCSCalibRunning
            || m_procCreateBatchReportRunning
            || m_procOnlineStartRunning
            || m_procFocusOnDARunning
            || m_procCloseBatchRunning
            || m_procExitMethodRunning
            || m_procAcquisitionStartRunning
            || m_procAcquisitionEndRunning
            || m_procAcquisitionAbortRunning
            || m_procValidateMethodRunning
            || m_procManualAcqDataEndRunning
            || m_procUserChangeRunning;
      }
    }

    /// <summary>
    /// Unlike IsProcRunning, this reads only the context's IsCommandRunning and ignores this form's
    /// busy flags.
    /// </summary>
    private bool IsCommnadRunning
    {
      get
      {
        if (PresentationState == null)
          return false;
        return PresentationState.Context.IsCommandRunning;
      }
    }
    
    /// <summary>
    /// Set when an open or new batch succeeds and cleared when either one is queued; case 14 reads
    /// it.
    /// </summary>
    private bool m_isFileOpened = false;
    /// <summary>
    /// Set by a successful sample import and cleared by case 21 when it reports it.
    /// </summary>
    private bool m_importedSamplesDone = false;
    /// <summary>
    /// Set by a finished save, or by a save request with no batch open, and cleared by case 23.
    /// </summary>
    private bool m_saveDone = false;

    private void ActivateDA(IntPtr topHwnd)
    {
      throw new NotSupportedException();
    }
    #endregion

    /// <summary>
    /// A path that does not exist is skipped silently. Exceptions that ScriptCheckException accepts
    /// are swallowed without a message, and all others are rethrown to the caller.
    /// </summary>
    static void RunScript(IUiState uiState, string file)
    {
      if (!File.Exists(file))
        return;
      try
      {
        RunScriptExecuter.ExecuteRunScript(uiState, file);
      }
      catch (Exception ex)
      {
        if (!ScriptCheckException(uiState, ex))
          throw;
      }
    }

    /// <summary>
    /// Returns true, meaning the exception may be ignored, for null and whenever
    /// FindKnownExceptions finds a SecurityException, ApplicationCommandException or IOException.
    /// IOException is accepted here but not by the command handlers.
    /// </summary>
    static internal bool ScriptCheckException(IUiState uiState, Exception ex)
    {
      // process know exception
      if (ex == null)
        return true;

      Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
        typeof(ApplicationCommandException), typeof(IOException));
      if (exs != null && 0 < exs.Length)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Saves without asking the user. With no batch or during an edit session nothing happens. An
    /// out-of-date analysis is processed first, passing true where the queued commands pass false,
    /// and a false result stops the save. Known save exceptions are traced only.
    /// </summary>
    private static void AutoSaveInAcqEnd(IUiState uiState)
    {
      if (!uiState.HasBatch || uiState.EditingMethod)
        return;

      if (uiState.IsAnalyzeDirty)
        if (!uiState.ProcessBatch(true))
          return;

      try { SaveCloseBatchHelper.Save(uiState, false); }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex.Message, CatError);
        // process know exception
        Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(SecurityException),
            typeof(ApplicationCommandException));
        if (exs != null && 0 < exs.Length)
        {
          return;
        }
        // otherwise, rethrow the original exception
        throw;
      }
    }

    #region Public Event
    /// <summary>
    /// Key object for the form's Events list; the add and remove accessors and
    /// OnMethodTablePaneCreated all use this same instance.
    /// </summary>
    static object EvtKeyMethodTablePaneCreated = new object();

    /// <summary>
    /// Notified that the Method Table pane is created.
    /// </summary>
    public event EventHandler MethodTablePaneCreated
    {
      add { this.Events.AddHandler(EvtKeyMethodTablePaneCreated, value); }
      remove { this.Events.RemoveHandler(EvtKeyMethodTablePaneCreated, value); }
    }
    #endregion

    #region Private Variable
    /// <summary>
    /// Appears in the title only after SetConplianceLogon has been called.
    /// </summary>
    private string m_userName = string.Empty;
    #endregion

    /// <summary>
    /// Order matters here. Pane names are captured from the designer's controls before they can be
    /// disposed, the helpers are created before any handler is connected, and the form registers
    /// with PresentationState before the panes receive the navigator.
    /// </summary>
    public AnalysisForm(DataNavigator navigator)
    {
      Text = Resources.Title_InitTextPrefix + " " + UiDefinitions.MetisProductName;
      InitializeComponent();

      // These names and the caption are kept because CloseMethodPanes disposes the method
      // controls, and OpenMethodPanes and ShowMethodErrorListPane rebuild them under the same
      // names.
      m_methodTablePaneName = m_methodTablePane.Name;
      m_methodTablePaneCaption = Resources.PaneCaption_MethodTablePane;
      m_methodTasksPaneName = m_methodTasksPane.Name;
      m_methodErrorListPaneName = m_methodErrorListPane.Name;

      // create helper classes before connecting event handlers
      m_dataNavigator = navigator;
      m_toolbarsMgr = new ToolbarsManager(this);
      m_systemTools = new SystemTools(this);
      m_statusBarController = new StatusBarController(this);

      // register necessary forms
      m_dataNavigator.PresentationState.RegisterForm(this);

      m_toolbarsMgr.Customizable = UIConfiguration.ToolbarCustomize;
      // With flex docking, dragging shows the layered window with docking indicators; without it,
      // only an outline is dragged.
      m_dockManager.DragWindowStyle = UIConfiguration.DockAllowFlexDocking
          ? Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators
          : Infragistics.Win.UltraWinDock.DragWindowStyle.Outline;

      // These three handlers keep the pane settings, the hosted controls' visibility and the
      // Custom layout marker in step with what the user does to the docking.
      m_dockManager.PropertyChanged += OnDockManagerPropertyChanged;
      m_dockManager.AfterToggleDockState += OnAfterToggleDockState;
      m_dockManager.PaneHidden += OnPaneHidden;

      m_worktablePane.SetDataNavigator(m_dataNavigator);
      m_calCurvePane.SetDataNavigator(m_dataNavigator);
      m_chromSpecPane.SetDataNavigator(m_dataNavigator);

      ConnectEventHandlers(true);

      // set window bounds
      Rectangle windowPosition = UIConfiguration.WindowPosition;
      // An empty saved rectangle means no position was stored, so Windows picks the bounds;
      // otherwise the saved location and size are applied exactly.
      if (Rectangle.Empty == windowPosition)
      {
        this.StartPosition = FormStartPosition.WindowsDefaultBounds;
      }
      else
      {
        this.StartPosition = FormStartPosition.Manual;
        this.Location = windowPosition.Location;
        this.Size = windowPosition.Size;
      }
      FormWindowState state = UIConfiguration.WindowState;
      // A saved minimized state is restored as Normal, so the window does not open minimized.
      this.WindowState = (state == FormWindowState.Minimized) ? FormWindowState.Normal : state;
    }

    /// <summary>
    /// true subscribes and false unsubscribes the same set of handlers, so the two lists have to
    /// stay identical. Dispose calls this with false.
    /// </summary>
    void ConnectEventHandlers(bool connect)
    {
      if (connect)
      {
        m_dataNavigator.PresentationState.MethodEditingStarted += OnMethodEditingStarted;
        m_dataNavigator.PresentationState.MethodEditingEnding += OnMethodEditingEnding;
        m_dataNavigator.PresentationState.MethodEditingEnded += OnMethodEditingEnded;
        m_dataNavigator.PresentationState.Context.CommandStart += OnCommandStart;
        m_dataNavigator.PresentationState.Context.CommandEnd += OnCommandEnd;
        m_dataNavigator.PresentationState.StartScript += OnStartScript;
        m_dataNavigator.PresentationState.EndScript += OnEndScript;
        m_dataNavigator.PresentationState.BatchFileOpened += OnBatchFileOpened;
        m_dataNavigator.PresentationState.BatchFileClosed += OnBatchFileClosed;
        m_dataNavigator.PresentationState.BatchFileSaved += OnBatchFileSaved;
        m_dataNavigator.PresentationState.BatchFileCreated += OnBatchFileCreated;
        m_dataNavigator.PresentationState.BatchOpenAccomplished += OnBatchOpenAccomplished;
        m_dataNavigator.PresentationState.AnalysisModeChanged += OnAnalysisModeChanged;
        m_dataNavigator.WorktableTabChange += OnWorktableTabChange;
        m_dataNavigator.CompoundKeyChange += OnCompoundKeyChange;
        m_dataNavigator.CompoundKeySortTypeChange += OnCompoundKeySortTypeChange;
        m_dataNavigator.NavigateChange += OnNavigateChange;
        m_dataNavigator.TuneStepFilterChange += OnTuneStepFilterChange;
        m_dataNavigator.ChromSpecPaneModeChange += OnChromSpecPaneModeChange;
        m_dataNavigator.PresentationState.ImportSampleAccomplished += OnImportSampleAccomplished;
        m_dataNavigator.PresentationState.ValidateWorktableTabKey += OnValidateWorktableTabKey;
      }
      else
      {
        m_dataNavigator.PresentationState.MethodEditingStarted -= OnMethodEditingStarted;
        m_dataNavigator.PresentationState.MethodEditingEnding -= OnMethodEditingEnding;
        m_dataNavigator.PresentationState.MethodEditingEnded -= OnMethodEditingEnded;
        m_dataNavigator.PresentationState.Context.CommandStart -= OnCommandStart;
        m_dataNavigator.PresentationState.Context.CommandEnd -= OnCommandEnd;
        m_dataNavigator.PresentationState.StartScript -= OnStartScript;
        m_dataNavigator.PresentationState.EndScript -= OnEndScript;
        m_dataNavigator.PresentationState.BatchFileOpened -= OnBatchFileOpened;
        m_dataNavigator.PresentationState.BatchFileClosed -= OnBatchFileClosed;
        m_dataNavigator.PresentationState.BatchFileSaved -= OnBatchFileSaved;
        m_dataNavigator.PresentationState.BatchFileCreated -= OnBatchFileCreated;
        m_dataNavigator.PresentationState.BatchOpenAccomplished -= OnBatchOpenAccomplished;
        m_dataNavigator.PresentationState.AnalysisModeChanged -= OnAnalysisModeChanged;
        m_dataNavigator.WorktableTabChange -= OnWorktableTabChange;
        m_dataNavigator.CompoundKeyChange -= OnCompoundKeyChange;
        m_dataNavigator.CompoundKeySortTypeChange -= OnCompoundKeySortTypeChange;
        m_dataNavigator.NavigateChange -= OnNavigateChange;
        m_dataNavigator.TuneStepFilterChange -= OnTuneStepFilterChange;
        m_dataNavigator.ChromSpecPaneModeChange -= OnChromSpecPaneModeChange;
        m_dataNavigator.PresentationState.ImportSampleAccomplished -= OnImportSampleAccomplished;
        m_dataNavigator.PresentationState.ValidateWorktableTabKey -= OnValidateWorktableTabKey;
      }
    }

    /// <summary>
    /// Registers the pane keys with the toolbar manager and builds the toolbars from the tool
    /// definitions in the named assembly. The loaded assembly is kept in m_toolAssembly, which
    /// OpenMethodPanes reads again for the method task definitions.
    /// </summary>
    public void InitTools(string assembly)
    {
      m_toolbarsMgr.AddPane("Main", this);
      m_toolbarsMgr.AddPane("WorktablePane", m_worktablePane);
      m_toolbarsMgr.AddPane("ChromSpecPane", m_chromSpecPane);
      m_toolbarsMgr.AddPane("CalCurvePane", m_calCurvePane);
      // The three method panes are registered with no control; OpenMethodPanes and
      // ShowMethodErrorListPane attach their controls later through SetPaneControl.
      m_toolbarsMgr.AddPane("MethodTablePane", null);
      m_toolbarsMgr.AddPane("MethodTasksPane", null);
      m_toolbarsMgr.AddPane("MethodErrorListPane", null);

      m_toolbarsMgr.BeginInit();

      m_systemTools.Initialize();

      m_worktablePane.SetToolbarsManager(m_toolbarsMgr);
      
      m_calCurvePane.SetToolbarsManager(m_toolbarsMgr);

      m_chromSpecPane.SetToolbarsManager(m_toolbarsMgr);
      
      try
      {
        // Assembly.Load takes an assembly name, not a file path.
        m_toolAssembly = Assembly.Load(assembly);
        ToolDefinitionAssemblyAttribute attribute = ToolDefinitionAssemblyAttribute.GetAttribute(m_toolAssembly);
        ToolDefinitions toolDefinitions = attribute.LoadDefinitions(m_toolAssembly);
        m_toolbarsMgr.SetupToolbars(toolDefinitions, m_toolAssembly,
            attribute.GetToolResource(m_toolAssembly));

      }
      catch (Exception ex)
      {
        // A failure is shown, traced and rethrown, so neither the Idle hook nor EndInit below is
        // reached.
        UiUtilities.ShowMessage(null, "System Error: Failed to build tools/toolbars\r\n" + ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
        Trace.WriteLineIf(ts.TraceError, "Failed to build tools/toolbars\r\n" + ex, CatError);
        throw;
      }

      // Toolbar enabled states are recomputed each time the application goes idle; Dispose removes
      // this handler.
      Application.Idle += OnApplicationIdle;

      m_toolbarsMgr.EndInit();
    }

    public IUiState UiState
    {
      get { return m_uiState; }
      set { m_uiState = value; }
    }

    public AppCommandContext CommandContext
    {
      get { return m_dataNavigator.PresentationState.Context; }
    }

    public DataNavigator DataNavigator
    {
      get { return m_dataNavigator; }
    }

    public PresentationState PresentationState
    {
      get { return m_dataNavigator.PresentationState; }
    }

    public Infragistics.Win.UltraWinDock.UltraDockManager DockManager
    {
      get { return m_dockManager; }
    }

    public ToolbarsManager ToolbarsManager
    {
      get { return m_toolbarsMgr; }
    }

    public Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
    {
      get { return m_statusBar; }
    }

    public Worktable WorktablePane
    {
      get { return m_worktablePane; }
    }

    public ChromSpec ChromSpecPane
    {
      get { return m_chromSpecPane; }
    }

    public CalCurve CalCurvePane
    {
      get { return m_calCurvePane; }
    }

    public QuantMethodCtrl MethodTablePane
    {
      get { return m_methodTablePane; }
    }

    public MethodTasksControl MethodTasksPane
    {
      get { return m_methodTasksPane; }
    }

    /// <summary>
    /// Does nothing outside an edit session or without a method setup session. The error list pane
    /// is shown when alwaysShowPane is set or any message exists. An existing error list control
    /// receives the new list even when it is empty.
    /// </summary>
    public void ValidateMethod(bool alwaysShowPane)
    {
      if (!m_dataNavigator.PresentationState.EditingMethod)
        return;
      MethodSetupSession session = MethodSetupSession.GetInstance(PresentationState.Context);
      if (null == session)
        return;
      MethodValidationMessage[] messages = session.ValidateMethodSetup();
      if (alwaysShowPane || 0 < messages.Length)
        ShowMethodErrorListPane();
      if (null != m_methodErrorListPane)
        m_methodErrorListPane.SetMessages(messages);
      // An explicit request that finds no problems gets a confirmation message instead of an empty
      // list alone.
      if (alwaysShowPane && 0 == messages.Length)
      {
        UiUtilities.ShowMessage(this, Resources.Msg_NoMethodValidationMessage, null,
            MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Returns true only when validation for the given task yields no messages, with null counted
    /// as none. Returns false outside an edit session, without a session, or when any message
    /// exists.
    /// </summary>
    public bool ValidateAnalyteListChecker(bool askUser, MethodEditTaskMode task)
    {
      if (!m_dataNavigator.PresentationState.EditingMethod)
        return false;

      MethodSetupSession session = MethodSetupSession.GetInstance(PresentationState.Context);
      if (null == session)
        return false;

      MethodValidationMessage[] messages = session.ValidateMethodSetup(task);

      if ((null == messages) || (messages.Length == 0))
        return true;

      // The user is asked whether to open the error list only when askUser is set and the pane is
      // not already in the dock manager. Answering No still passes the messages to an existing
      // control.
      if (askUser && (!DockManager.ControlPanes.Exists("MethodErrorListPane")))
      {
        DialogResult result = UiUtilities.ShowMessage(this, Resources.Msg_AnalyteListValidationMessage, null,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (result == DialogResult.Yes)
          ShowMethodErrorListPane();
      }
      if (null != m_methodErrorListPane)
        m_methodErrorListPane.SetMessages(messages);
      return false;
    }

    /// <summary>
    /// Once set, every later title rebuild appends the formatted user name.
    /// </summary>
    public void SetConplianceLogon(string userName)
    {
      m_conplianceLogon = true;
      m_userName = userName;
    }

    #region Private method for event handling

    /// <summary>
    /// The title comes first, then the dock layout, which also closes the designer's method panes,
    /// then the toolbar states and the two pane captions. Activate brings the form to the front.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      UpdateMainTitle();
      InitDockState();
      m_toolbarsMgr.UpdateToolbarsStates();
      if (DockManager.ControlPanes.Exists("ChromSpecPane"))
      {
        // Queued with ExtractedIon as the starting mode; the caption shown also depends on the
        // pane's DisplayedGraph.
        _UpdateChromSpecTitle(AnalysisMode.ExtractedIon.ToString());
      }
      if (DockManager.ControlPanes.Exists("CalCurvePane"))
      {
        m_calTitle = Resources.PaneCaption_CalibrationCurve;
        m_dockManager.ControlPanes["CalCurvePane"].Text = m_calTitle;
      }
      
      Activate();
    }

    void OnApplicationIdle(object sender, EventArgs e)
    {
      m_toolbarsMgr.UpdateToolbarsStates();
    }

    /// <summary>
    /// Disables the window while a script runs. m_enableWindow records that this handler did the
    /// disabling, so OnEndScript re-enables only a window it disabled and leaves an already
    /// disabled window alone.
    /// </summary>
    void OnStartScript(object sender, EventArgs e)
    {
      IntPtr hwnd = Handle;
      if (NativeMethods.IsWindowEnabled(hwnd))
      {
        NativeMethods.EnableWindow(hwnd, false);
        m_enableWindow = true;
      }
    }

    void OnEndScript(object sender, EventArgs e)
    {
      if (m_enableWindow)
      {
        NativeMethods.EnableWindow(Handle, true);
        m_enableWindow = false;
      }
    }

    void OnCommandStart(object sender, CommandEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandStart", CatEnter);

      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandEnd", CatFinish);
    }

    void OnCommandEnd(object sender, CommandEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd: " + e.Command.ToString(), CatEnter);

      // After a command that clears, imports or saves the method, a closed method table pane is
      // reopened and the title is rebuilt, because in edit mode the title shows the method name.
      if (e.Command is CmdMethodClear
          || e.Command is CmdIcpImportMethodFromFile
          || e.Command is CmdIcpImportMethodFromSample
          || e.Command is CmdIcpSaveMethodAs)
      {
        if (DockManager.ControlPanes.Exists("MethodTablePane") && DockManager.ControlPanes["MethodTablePane"].Closed)
        {
          DockManager.ControlPanes["MethodTablePane"].Closed = false;
        }
        UpdateMainTitle();
      }
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommand", CatFinish);
    }

    void OnBatchFileOpened(object sender, EventArgs e)
    {
      UpdateMainTitle();

      // Adds the opened batch to the recent list, then reopens the worktable pane if it is closed.
      short batchId = m_dataNavigator.PresentationState.BatchId;
      BatchFile file = m_dataNavigator.PresentationState.Context.BatchFiles[batchId];
      UIConfiguration.AddRecentBatch(file.DataPath, file.FileName);
      if (DockManager.ControlPanes.Exists("WorktablePane") && DockManager.ControlPanes["WorktablePane"].Closed)
      {
        DockManager.ControlPanes["WorktablePane"].Closed = false;
      }
    }

    void OnBatchFileClosed(object sender, EventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosed", CatEnter);
      UpdateMainTitle();
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileClosed", CatFinish);
    }

    void OnBatchFileSaved(object sender, EventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileSaved", CatEnter);
      UpdateMainTitle();
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileSaved", CatFinish);
    }

    void OnBatchFileCreated(object sender, EventArgs e)
    {
      UpdateMainTitle();
    }

    /// <summary>
    /// Swaps to the method layout when editing starts. The batch layout is saved first. During a
    /// method import the swap is skipped and the current layout is kept, and so it is in a window
    /// never shown (a silent run), which still holds the designer's layout with the method tasks
    /// pane: no batch layout of the user's.
    /// </summary>
    void OnMethodEditingStarted(object sender, EventArgs e)
    {
      if (!Visible || m_procImportMethodRunnig || m_procImportMethodAndStdRunning || m_procImportMethodFromCalRunning || m_procImportStdRunning)
        return;
      // The batch layout has to be saved first, before OpenMethodPanes changes the panes.
      SaveBatchDockState();

      // The dock manager stays hidden from here to the end, so the pane rebuild and the layout
      // load happen out of view.
      m_dockManager.Visible = false;
      OpenMethodPanes();
      LoadMethodDockState();

      if (DockManager.ControlPanes.Exists("MethodTablePane") && DockManager.ControlPanes["MethodTablePane"].Closed)
        DockManager.ControlPanes["MethodTablePane"].Closed = false;

      m_dockManager.Visible = true;
    }

    void OnMethodEditingEnded(object sender, EventArgs e)
    {
      // Refreshes both captions, then activates the worktable pane if it is open, or else the
      // first open pane in ControlPanes order. With no pane open, nothing is activated.
      UpdateChromSpecTitle(DataNavigator.GetBatchAnalysisMode);
      UpdateCalCurveTitle();
      Infragistics.Win.UltraWinDock.DockableControlPane pane = DockManager.ControlPanes.Exists("WorktablePane") ? DockManager.ControlPanes["WorktablePane"] : null;
      if ((null != pane) && (!pane.Closed))
        pane.Activate();
      else
      {
        foreach (Infragistics.Win.UltraWinDock.DockableControlPane otherPane in DockManager.ControlPanes)
        {
          if (!otherPane.Closed)
          {
            otherPane.Activate();
            return;
          }
        }
      }
    }

    /// <summary>
    /// The method layout is saved only when editing did not come from an import, matching the
    /// skipped swap on start. The method panes are then disposed and the batch layout is reloaded.
    /// A window never shown swapped nothing on start and keeps its layout.
    /// </summary>
    void OnMethodEditingEnding(object sender, EventArgs e)
    {
      if (!Visible)
        return;
      if (!m_procImportMethodRunnig && !m_procImportMethodAndStdRunning && !m_procImportMethodFromCalRunning && !m_procImportStdRunning)
      {
        SaveMethodDockState();
      }

      // The method layout was saved above while the method panes still existed. They are disposed
      // before the batch layout is loaded.
      m_dockManager.Visible = false;
      CloseMethodPanes();
      LoadBatchDockState();
      UpdateMainTitle();
      m_dockManager.Visible = true;
    }

    /// <summary>
    /// Docked panes may be dragged and, with flex docking on, docked on any side; panes in any
    /// other state go back to the manager's defaults. Both layout loaders also call this for every
    /// pane after loading XML.
    /// </summary>
    void OnAfterToggleDockState(object sender, Infragistics.Win.UltraWinDock.PaneEventArgs e)
    {
      if (e.Pane.DockedState == Infragistics.Win.UltraWinDock.DockedState.Docked)
      {
        Infragistics.Win.DefaultableBoolean dockOption = UIConfiguration.DockAllowFlexDocking
            ? Infragistics.Win.DefaultableBoolean.True
            : Infragistics.Win.DefaultableBoolean.False;
        e.Pane.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.True;
        e.Pane.Settings.AllowDockBottom = dockOption;
        e.Pane.Settings.AllowDockLeft = dockOption;
        e.Pane.Settings.AllowDockTop = dockOption;
        e.Pane.Settings.AllowDockRight = dockOption;
      }
      else
      {
        e.Pane.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.Default;
        e.Pane.Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.Default;
        e.Pane.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.Default;
        e.Pane.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.Default;
        e.Pane.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.Default;
      }

      // Only user changes mark the layout Custom, because code that moves panes sets
      // m_layoutChanging first. Which field changes depends on whether a method is being edited.
      if (false == m_layoutChanging)
      {
        if (PresentationState.EditingMethod)
          m_methodWindowLayout = WindowLayout.Custom;
        else
          m_windowLayout = WindowLayout.Custom;
      }
    }

    /// <summary>
    /// Hiding a pane by hand also marks the current view's layout Custom.
    /// </summary>
    private void OnPaneHidden(object sender, Infragistics.Win.UltraWinDock.PaneHiddenEventArgs e)
    {
      if (false == m_layoutChanging)
      {
        if (PresentationState.EditingMethod)
          m_methodWindowLayout = WindowLayout.Custom;
        else
          m_windowLayout = WindowLayout.Custom;
      }
    }

    void OnDockManagerPropertyChanged(object sender, Infragistics.Win.PropertyChangedEventArgs e)
    {
      Infragistics.Shared.PropChangeInfo info = e.ChangeInfo;
      // Follows Trigger down to the innermost change, the one that started the chain of
      // notifications.
      while (null != info.Trigger)
        info = info.Trigger;
      if (null != info
          && info.PropId is Infragistics.Win.UltraWinDock.PropertyIds
          && info.Source is Infragistics.Win.UltraWinDock.DockableControlPane
          && Infragistics.Win.UltraWinDock.PropertyIds.Closed == (Infragistics.Win.UltraWinDock.PropertyIds)info.PropId)
      {
        // Pane is either closed or opened
        Infragistics.Win.UltraWinDock.DockableControlPane pane = info.Source as Infragistics.Win.UltraWinDock.DockableControlPane;
        if (null == pane)
          return;
        Control ctrl = pane.Control;
        // Keeps the hosted control's Visible equal to whether the pane is open, and writes it only
        // when the two differ.
        if ((null != ctrl) && (ctrl.Visible != (!pane.Closed)))
          ctrl.Visible = (!pane.Closed);
      }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "OnClosing", CatVerbose);
      base.OnClosing(e);

      // During acquisition the close is always cancelled, even after ForceClose, since ForceClose
      // also passes through here.
      if (m_uiState.IsAcquisition)
      {
        Trace.WriteLineIf(ts.TraceVerbose, "For Acquisition, could not cancel...", CatVerbose);
        e.Cancel = true;
        return;
      }

      if (e.Cancel)
      {
        Trace.WriteLineIf(ts.TraceVerbose, "Canceled from outside...", CatVerbose);
        return;
      }

      // Any exception from _OnClosing cancels the close. If it contains a CommandLineException or
      // an ApplicationCommandException the message is shown; otherwise it is rethrown.
      try { _OnClosing(e); }
      catch (Exception ex)
      {
        e.Cancel = true;
        Exception[] exs = UiUtilities.FindKnownExceptions(ex, typeof(Icpms.CommandLineParse.CommandLineException),
          typeof(ApplicationCommandException));
        if (exs.Length > 0)
        {
          UiUtilities.ShowExceptionMessage(this, ex);
        }
        else
        {
          throw;
        }
      }
    }

    private void _OnClosing(CancelEventArgs e)
    {
      PresentationState ps = m_dataNavigator.PresentationState;

      // A forced close exits method editing and closes the batch through the helpers without any
      // prompt.
      if (m_forceClose)
      {
        if (ps.EditingMethod)
          SaveExitMethodHelper.Exit(m_uiState);
        if (ps.HasBatch)
          SaveCloseBatchHelper.Close(m_uiState);
        return;
      }

      // Otherwise the user is asked about the edited method first and then about the batch. A
      // refusal at either step cancels the close, and after a refusal on the method the batch is
      // not asked about.
      if (ps.EditingMethod && !SaveExitMethodHelper.AskSaveExit(m_uiState))
      {
        e.Cancel = true;
        return;
      }

      if (!SaveCloseBatchHelper.AskSaveClose(m_uiState))
        e.Cancel = true;
      return;
    }

    public void ForceClose()
    {
      Trace.WriteLineIf(ts.TraceVerbose, "ForceClose", CatVerbose);
      // The flag makes _OnClosing skip the prompts; OnClosing still cancels the close during
      // acquisition.
      m_forceClose = true;
      Close();
    }

    /// <summary>
    /// Raises the Closed event.
    /// </summary>
    /// <param name="e">An EventArgs that contains the event data.</param>
    protected override void OnClosed(EventArgs e)
    {
      UIConfiguration.WindowLayout = m_windowLayout.ToString();
      UIConfiguration.WindowState = this.WindowState;
      // When the window is maximized or minimized, RestoreBounds gives its normal-state bounds, so
      // the next start restores a normal-sized window.
      if (FormWindowState.Normal != this.WindowState)
      {
        UIConfiguration.WindowPosition = this.RestoreBounds;
      }
      else
      {
        UIConfiguration.WindowPosition = new Rectangle(this.Location, this.Size);
      }

      CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
      // While MethodTablePane exists the dock manager holds the method layout, so the batch layout
      // file is written only when that pane is absent.
      if (!DockManager.ControlPanes.Exists("MethodTablePane"))
      {
        SaveBatchDockState();
      }

      UIConfiguration.StatusBarVisible = m_statusBar.Visible;
      try
      {
        // Saves to the user configuration folder as toolbars.<culture>; failures are traced and
        // closing continues.
        StringBuilder filePath = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
        filePath.Append(System.IO.Path.DirectorySeparatorChar);
        filePath.AppendFormat(ToolbarFileNameFormat, culture.Name);
        m_toolbarsMgr.SaveState(filePath.ToString());
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, "Exception occurs while saving toolbar status:\r\n" + ex, CatError);
      }
      base.OnClosed(e);
    }

    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
      Trace.WriteLineIf(ts.TraceInfo, "Enter - OnHelpRequested", CatEnter);
      UiUtilities.ShowHelpContents(this);
      Trace.WriteLineIf(ts.TraceInfo, "Finish - OnHelpRequested", CatFinish);
    }
    #endregion

    #region external Command
    void OnBatchOpenAccomplished(object sender, EventArgs e)
    {
      UpdateChromSpecTitle(this.DataNavigator.GetBatchAnalysisMode);
    }
    #endregion

    public void NameEditMethodTable(MethodEditTaskMode task)
    {
      if (!DockManager.ControlPanes.Exists("MethodTablePane"))
        return;

      // The caption is the base caption directly followed by the localized task name, with no
      // separator. m_methodTitle keeps it for later LayoutPanes rebuilds.
      StringBuilder sb = new StringBuilder(Resources.PaneCaption_MethodTablePane);
      sb.AppendFormat(EnumUtils.LocalizeEnumString(task));
      DockManager.ControlPanes["MethodTablePane"].Text = sb.ToString();
      m_methodTitle = sb.ToString();
    }

    private void OnMethodTablePaneCreated(EventArgs e)
    {
      // Raises MethodTablePaneCreated to the subscribers stored under
      // EvtKeyMethodTablePaneCreated. OpenMethodPanes calls this each time it builds a new method
      // table control.
      EventHandler handler = (EventHandler)Events[EvtKeyMethodTablePaneCreated];
      if (null != handler)
        handler(this, e);
    }

    private void OnCompoundKeyChange(object sender, EventArgs e)
    {
      UpdateCalCurveTitle();
    }

    private void OnCompoundKeySortTypeChange(object sender, EventArgs e)
    {
      UpdateCalCurveTitle();
    }

    private void OnNavigateChange(object sender, EventArgs e)
    {
      UpdateCalCurveTitle();
    }

    private void OnTuneStepFilterChange(object sender, EventArgs e)
    {
      UpdateCalCurveTitle();
    }

    private void OnWorktableTabChange(object sender, ChangeWorktableTabEventArgs e)
    {
      // Builds "<batch table caption> : <tab name>", then refreshes the calibration title, whose
      // prefix depends on the tab.
      StringBuilder sb = new StringBuilder(Resources.PaneCaption_BatchTable);
      sb.AppendFormat(" : ");
      sb.AppendFormat(EnumUtils.LocalizeEnumString(e.WorktableTabKey));
      UpdateWorktableTitle(sb.ToString());
      UpdateCalCurveTitle();
    }

    void OnChromSpecPaneModeChange(object sender, EventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnChromSpecPaneModeChange", CatEnter);
      UpdateChromSpecTitle();
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnChromSpecPaneModeChange", CatFinish);
    }

    void OnAnalysisModeChanged(object sender, AnalysisModeChangeEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisModeChanged", CatEnter);
      string analysisMode = e.NewAnalysisMode;
      // ExtractedIon hides the chromatogram pane. m_layoutChanging is held, so the close does not
      // mark the layout Custom.
      if (AnalysisMode.ExtractedIon.ToString() == analysisMode)
      {
        // Hide Chromatogram panel
        try
        {
          m_layoutChanging = true;
          Infragistics.Win.UltraWinDock.DockableControlPane pane = m_dockManager.ControlPanes["ChromSpecPane"];
          if (null != pane)
            pane.Close();
        }
        finally
        {
          m_layoutChanging = false;
        }
      }
      else
      {
        // Make sure Chromatogram pane is visible
        try
        {
          // Any other mode reopens the chromatogram pane if it is closed.
          Infragistics.Win.UltraWinDock.DockableControlPane pane = m_dockManager.ControlPanes["ChromSpecPane"];
          if (null != pane && pane.Closed)
            pane.Show();

          m_layoutChanging = true;
        }
        finally
        {
          m_layoutChanging = false;
        }
      }
      UpdateChromSpecTitle(PresentationState.EditMethodState.GetAnalysisMode);
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisModeChanged", CatFinish);
    }

    void OnImportSampleAccomplished(object sender, EventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnImportSampleAccomplished", CatEnter);
      UpdateChromSpecTitle();
      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportSampleAccomplished", CatFinish);
    }

    void OnValidateWorktableTabKey(object sender, ValidateWorktableTabKeyEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnValidateWorktableTabKey", CatEnter);

      // With no tab visible, both titles fall back to their bare captions.
      if (e.AllTabsInvisible)
      {
        UpdateWorktableTitle(Resources.PaneCaption_BatchTable);
        UpdateCalCurveTitle(Resources.PaneCaption_CalibrationCurve);
      }

      Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnValidateWorktableTabKey", CatFinish);
    }

    #region title methods
    /// <summary>
    /// Queues _UpdateMainTitle with two null arguments for sender and e. The title is therefore
    /// rebuilt after the current message finishes, from the state at that time.
    /// </summary>
    internal void UpdateMainTitle()
    {
      EventHandler callback = _UpdateMainTitle;
      this.BeginInvoke(callback, new object[2]);
    }

    void _UpdateMainTitle(object sender, EventArgs e)
    {
      PresentationState ps = m_dataNavigator.PresentationState;
      StringBuilder strBldr = new StringBuilder();
      // The title is "<online or offline caption> <product name>", then the method or batch part,
      // then the user name when a compliance logon is set.
      if (ps.IsOnline)
      {
        strBldr.AppendFormat(Resources.Caption_Online);
      }
      else
      {
        strBldr.AppendFormat(Resources.Caption_Offline);
      }

      strBldr.AppendFormat(" ");
      strBldr.AppendFormat(UiDefinitions.MetisProductName);

      if (ps.EditingMethod)
      {
        strBldr.Append(" - ");
        string methodName = ps.BatchFileName;
        // Strips every extension: "run.b.x" becomes "run.b", then "run", and the loop stops when
        // nothing changes.
        while (methodName != System.IO.Path.GetFileNameWithoutExtension(methodName))
          methodName = System.IO.Path.GetFileNameWithoutExtension(methodName);
        strBldr.AppendFormat(Resources.FormTitle_Method, methodName);
      }
      else if (ps.HasBatch)
      {
        string batchFolder = ps.Context.BatchFiles[m_dataNavigator.BatchId].DataPath;
        // Trailing separators are trimmed so that GetFileName returns the last folder name:
        // "C:\data\Run1.b\" gives "Run1.b".
        batchFolder = batchFolder.TrimEnd('/');
        batchFolder = batchFolder.TrimEnd('\\');
        batchFolder = System.IO.Path.GetFileName(batchFolder);
        string openFile = ps.Context.BatchFiles[m_dataNavigator.BatchId].FileName;
        while (openFile != System.IO.Path.GetFileNameWithoutExtension(openFile))
          openFile = System.IO.Path.GetFileNameWithoutExtension(openFile);
        strBldr.Append(" - ");
        strBldr.Append(batchFolder);
        strBldr.Append(" - ");
        strBldr.Append(openFile);
      }

      if (m_conplianceLogon)
      {
        strBldr.Append(" ");
        strBldr.AppendFormat(Resources.Caption_UserName, m_userName);
      }
      Text = strBldr.ToString();
    }

    void UpdateChromSpecTitle()
    {
      string analysisMode;
      // During an edit session the method's analysis mode is used, falling back to the batch's
      // mode when the method has none.
      if (this.PresentationState.EditingMethod)
      {
        analysisMode = this.PresentationState.EditMethodState.GetAnalysisMode;
        if (string.IsNullOrEmpty(analysisMode))
          analysisMode = this.DataNavigator.GetBatchAnalysisMode;
      }
      else
        analysisMode = this.DataNavigator.GetBatchAnalysisMode;
      UpdateChromSpecTitle(analysisMode);
    }

    delegate void UpdateTitleCallBack(string title);
    void UpdateChromSpecTitle(string title)
    {
      UpdateTitleCallBack _callback = _UpdateChromSpecTitle;
      this.BeginInvoke(_callback, title);
    }

    void _UpdateChromSpecTitle(string title)
    {
      string chromTitle = string.Empty;
      // The mode text matters only for SampleStats, where AverageSpectrum or
      // BackgroundSubtractedAverageSpectrum gets its localized name. Blank shows the pane mode
      // when it is Edit or Acquisition, and BatchStats always shows ExtractedIon. Every other
      // combination leaves the caption empty.
      switch (ChromSpecPane.DisplayedGraph)
      {
        case ChromSpecDisplayedGraph.Blank:
          if (ChromSpecPane.PaneMode == PaneMode.Edit)
            chromTitle = EnumUtils.LocalizeEnumString(PaneMode.Edit);
          else if (ChromSpecPane.PaneMode == PaneMode.Acquisition)
            chromTitle = EnumUtils.LocalizeEnumString(PaneMode.Acquisition);
          break;

        case ChromSpecDisplayedGraph.BatchStats:
          chromTitle = EnumUtils.LocalizeEnumString(AnalysisMode.ExtractedIon);
          break;

        case ChromSpecDisplayedGraph.SampleStats:
          if (title == AnalysisMode.AverageSpectrum.ToString())
            chromTitle = EnumUtils.LocalizeEnumString(AnalysisMode.AverageSpectrum);
          else if (title == AnalysisMode.BackgroundSubtractedAverageSpectrum.ToString())
            chromTitle = EnumUtils.LocalizeEnumString(AnalysisMode.BackgroundSubtractedAverageSpectrum);
          break;
      }
      DockManager.ControlPanes["ChromSpecPane"].Text = chromTitle;
      // Cached so that LayoutPanes can give a rebuilt pane the same caption.
      m_chromTitle = chromTitle;
    }

    void UpdateWorktableTitle(string title)
    {
      UpdateTitleCallBack _callback = _UpdateWorktableTitle;
      this.BeginInvoke(_callback, title);
    }

    void _UpdateWorktableTitle(string title)
    {
      // Skips the update when the worktable pane is not in the dock manager.
      if (!this.DockManager.ControlPanes.Exists("WorktablePane"))
        return;

      DockManager.ControlPanes["WorktablePane"].Text = title;
      m_batchTitle = title;
    }

    internal void UpdateCalCurveTitle(string title)
    {
      UpdateTitleCallBack _callback = _UpdateCalCurveTitle;
      this.BeginInvoke(_callback, title.ToString());
    }

    public void UpdateCalCurveTitle()
    {
      string prefix = Resources.PaneCaption_CalibrationCurve;
      // The semi-quant tab uses the SQ factor caption instead of the calibration caption.
      if (this.DataNavigator.CurrentTab == WorktableTabKey.SemiQuant) prefix = Resources.PaneCaption_SQFactor;
      StringBuilder sb = new StringBuilder(prefix);
      UpdateTitleCallBack _callback = _UpdateCalCurveTitle;
      int element = m_dataNavigator.CurrentCompoundIndex;
      // A negative compound index or page means no compound is selected, as on the batch or sample
      // tab, so only the prefix is shown.
      int page = m_dataNavigator.CurrentCalPage;

      // batch tab or sample tab
      if (element < 0 || page < 0)
      {
        this.BeginInvoke(_callback, sb.ToString());
        return;
      }
      // In twelve-curve display on the FullQuant tab, the suffix shows the page and the total
      // number of pages. Otherwise it shows the compound index and the number of compounds that
      // pass the current filter.
      if (UiState.CalCurvePane.TwelveDisplayMode && UiState.CurrentWorktableTabKey == WorktableTabKey.FullQuant)
      {
        int maxPage = m_dataNavigator.TotalCalPage;
        sb.AppendFormat(Resources.PaneCaption_CalCurvePageSuffix, page, maxPage);
      }
      else
      {
        int maxElement = m_dataNavigator.GetFilteredCompounds().Length;
        sb.AppendFormat(Resources.PaneCaption_CalCurveElementSuffix, element, maxElement);
      }
      this.BeginInvoke(_callback, sb.ToString());
    }

    void _UpdateCalCurveTitle(string title)
    {
      // m_calTitle is reused by LayoutPanes when it rebuilds the pane.
      DockManager.ControlPanes["CalCurvePane"].Text = title;
      m_calTitle = title;
    }
    #endregion

    /// <summary>
    /// Releases the components, the idle hook and the system tools, then the base form, then the UI
    /// state, the toolbar manager and the status bar controller. Finally it revokes the form and
    /// unhooks the PresentationState and navigator events. Disposed helpers are set to null, so a
    /// repeat call does not dispose them twice.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }

      if (disposing)
      {
        Application.Idle -= OnApplicationIdle;
        if (null != m_systemTools)
        {
          m_systemTools.Dispose();
          m_systemTools = null;
        }
      }

      // call the base first. Some of the system tool will need this to reset background color.
      base.Dispose(disposing);

      if (disposing)
      {
        if (null != m_uiState)
        {
          // m_uiState is disposed only when it implements IDisposable.
          IDisposable d = m_uiState as IDisposable;
          if (d != null)
            d.Dispose();
          m_uiState = null;
        }

        if (null != m_toolbarsMgr)
        {
          m_toolbarsMgr.Dispose();
          m_toolbarsMgr = null;
        }

        if (null != m_statusBarController)
        {
          m_statusBarController.Dispose();
          m_statusBarController = null;
        }

        if (null != m_dataNavigator)
        {
          m_dataNavigator.PresentationState.RevokeForm(this);
          ConnectEventHandlers(false);
        }
      }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisForm));
      Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("67f7f2e5-7a25-4e70-8dad-73f11d188648"));
      Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("80d6b4bb-5ce9-41f9-ab65-3b83824774e5"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("67f7f2e5-7a25-4e70-8dad-73f11d188648"), -1);
      Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("4174a3f6-22d4-4f81-9aab-9ed64f0f94f2"));
      Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ca799c4a-31fc-43f0-a808-da8500e801b8"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("4174a3f6-22d4-4f81-9aab-9ed64f0f94f2"), -1);
      Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("17b79a3a-83c2-48ef-855e-1f9ebc69877b"));
      Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c963f4c5-e67c-4a18-b04c-41eb77072611"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("17b79a3a-83c2-48ef-855e-1f9ebc69877b"), -1);
      Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ea3c2b93-ab98-4ce8-adad-fcfe7e40d453"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("17b79a3a-83c2-48ef-855e-1f9ebc69877b"), -1);
      Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("295117f6-9aa8-4e2b-81c2-0c97eaff9e2a"));
      Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("9bd803ca-b721-42b8-9912-7a8552f32bba"), new System.Guid("1e78a0fb-b34f-42ad-9435-4662ebde365c"), 0, new System.Guid("295117f6-9aa8-4e2b-81c2-0c97eaff9e2a"), 0);
      Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("db147d95-3f6a-417c-9644-223b82e45bb6"));
      Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ba9a5ab4-aa8c-4201-8479-f80d8f12e992"), new System.Guid("b7f0fb89-bef1-4aa3-b3e1-0f46b77a8efb"), 0, new System.Guid("db147d95-3f6a-417c-9644-223b82e45bb6"), 0);
      Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("1e78a0fb-b34f-42ad-9435-4662ebde365c"));
      Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("b7f0fb89-bef1-4aa3-b3e1-0f46b77a8efb"));
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
      this.m_worktablePane = new Worktable();
      this.m_methodTablePane = new QuantMethodCtrl();
      this.m_methodTasksPane = new MethodTasksControl();
      this.m_methodErrorListPane = new MethodErrorListCtrl();
      this.m_chromSpecPane = new ChromSpec();
      this.m_calCurvePane = new CalCurve();
      this._QuantAnalysisUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
      this.m_dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
      this._QuantAnalysisUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
      this._QuantAnalysisUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
      this._QuantAnalysisUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
      this._QuantAnalysisAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
      this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
      this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
      this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
      this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
      this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
      this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
      this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
      this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
      this.m_statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
      this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
      this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
      this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
      this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
      this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
      this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
      ((System.ComponentModel.ISupportInitialize)(this.m_methodTasksPane)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).BeginInit();
      this._QuantAnalysisAutoHideControl.SuspendLayout();
      this.dockableWindow1.SuspendLayout();
      this.windowDockingArea2.SuspendLayout();
      this.dockableWindow2.SuspendLayout();
      this.dockableWindow3.SuspendLayout();
      this.windowDockingArea3.SuspendLayout();
      this.dockableWindow4.SuspendLayout();
      this.windowDockingArea4.SuspendLayout();
      this.dockableWindow5.SuspendLayout();
      this.windowDockingArea5.SuspendLayout();
      this.dockableWindow6.SuspendLayout();
      this.dockableWindow7.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_methodErrorListPane
      // 
      resources.ApplyResources(this.m_methodErrorListPane, "m_methodErrorListPane");
      this.m_methodErrorListPane.Name = "m_methodErrorListPane";
      // 
      // m_methodTasksPane
      // 
      resources.ApplyResources(this.m_methodTasksPane, "m_methodTasksPane");
      this.m_methodTasksPane.Name = "m_methodTasksPane";
      // 
      // m_methodTablePane
      // 
      resources.ApplyResources(this.m_methodTablePane, "m_methodTablePane");
      this.m_methodTablePane.Name = "m_methodTablePane";
      // 
      // m_worktablePane
      // 
      resources.ApplyResources(this.m_worktablePane, "m_worktablePane");
      this.m_worktablePane.Name = "m_worktablePane";
      // 
      // m_calCurvePane
      // 
      resources.ApplyResources(this.m_calCurvePane, "m_calCurvePane");
      this.m_calCurvePane.Name = "m_calCurvePane";
      this.m_calCurvePane.Dock = System.Windows.Forms.DockStyle.Fill;
      // 
      // _QuantAnalysisUnpinnedTabAreaLeft
      // 
      resources.ApplyResources(this._QuantAnalysisUnpinnedTabAreaLeft, "_QuantAnalysisUnpinnedTabAreaLeft");
      this._QuantAnalysisUnpinnedTabAreaLeft.Name = "_QuantAnalysisUnpinnedTabAreaLeft";
      this._QuantAnalysisUnpinnedTabAreaLeft.Owner = this.m_dockManager;
      // 
      // m_dockManager
      // 
      dockAreaPane1.DockedBefore = new System.Guid("4174a3f6-22d4-4f81-9aab-9ed64f0f94f2");
      dockableControlPane1.Control = this.m_methodTasksPane;
      dockableControlPane1.FlyoutSize = new System.Drawing.Size(172, -1);
      dockableControlPane1.Key = "MethodTasksPane";
      dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 175, 230);
      dockableControlPane1.Pinned = false;
      dockableControlPane1.Size = new System.Drawing.Size(100, 100);
      resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
      dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
      dockAreaPane1.Size = new System.Drawing.Size(172, 474);
      dockAreaPane2.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
      dockAreaPane2.DockedBefore = new System.Guid("17b79a3a-83c2-48ef-855e-1f9ebc69877b");
      dockableControlPane2.Control = this.m_worktablePane;
      dockableControlPane2.FlyoutSize = new System.Drawing.Size(-1, 101);
      dockableControlPane2.Key = "WorktablePane";
      dockableControlPane2.MinimumSize = new System.Drawing.Size(30, 30);
      dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(26, 24, 380, 169);
      dockableControlPane2.Size = new System.Drawing.Size(313, 206);
      resources.ApplyResources(dockableControlPane2, "dockableControlPane2");
      dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
      dockAreaPane2.Size = new System.Drawing.Size(758, 101);
      dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
      dockAreaPane3.DockedBefore = new System.Guid("295117f6-9aa8-4e2b-81c2-0c97eaff9e2a");
      dockableControlPane3.Control = this.m_chromSpecPane;
      dockableControlPane3.FlyoutSize = new System.Drawing.Size(-1, 133);
      dockableControlPane3.Key = "ChromSpecPane";
      dockableControlPane3.MinimumSize = new System.Drawing.Size(30, 30);
      dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(26, 220, 193, 227);
      dockableControlPane3.Size = new System.Drawing.Size(225, 162);
      resources.ApplyResources(dockableControlPane3, "dockableControlPane3");
      dockableControlPane4.Control = this.m_calCurvePane;
      dockableControlPane4.Key = "CalCurvePane";
      dockableControlPane4.MinimumSize = new System.Drawing.Size(30, 30);
      dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(326, 220, 231, 206);
      dockableControlPane4.Size = new System.Drawing.Size(225, 162);
      resources.ApplyResources(dockableControlPane4, "dockableControlPane4");
      dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3,
            dockableControlPane4});
      dockAreaPane3.SelectedTabIndex = 1;
      dockAreaPane3.Size = new System.Drawing.Size(758, 133);
      dockAreaPane4.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
      dockAreaPane4.DockedBefore = new System.Guid("db147d95-3f6a-417c-9644-223b82e45bb6");
      dockableControlPane5.Control = this.m_methodTablePane;
      dockableControlPane5.FlyoutSize = new System.Drawing.Size(-1, 400);
      dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(0, 18, 758, 80);
      dockableControlPane5.Size = new System.Drawing.Size(100, 100);
      dockAreaPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane5});
      dockAreaPane4.Size = new System.Drawing.Size(758, 400);
      dockAreaPane5.DockedBefore = new System.Guid("1e78a0fb-b34f-42ad-9435-4662ebde365c");
      dockableControlPane6.Control = this.m_methodErrorListPane;
      dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(0, 18, 758, 279);
      dockableControlPane6.Size = new System.Drawing.Size(100, 100);
      dockAreaPane5.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane6});
      dockAreaPane5.Size = new System.Drawing.Size(758, 100);
      dockAreaPane5.UnfilledSize = new System.Drawing.Size(100, 95);
      dockAreaPane6.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
      dockAreaPane6.DockedBefore = new System.Guid("b7f0fb89-bef1-4aa3-b3e1-0f46b77a8efb");
      dockAreaPane6.FloatingLocation = new System.Drawing.Point(50, 145);
      dockAreaPane6.Size = new System.Drawing.Size(758, 400);
      dockAreaPane7.FloatingLocation = new System.Drawing.Point(58, 580);
      dockAreaPane7.Size = new System.Drawing.Size(758, 80);
      dockAreaPane7.UnfilledSize = new System.Drawing.Size(100, 95);
      this.m_dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4,
            dockAreaPane5,
            dockAreaPane6,
            dockAreaPane7});
      this.m_dockManager.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
      this.m_dockManager.HostControl = this;
      this.m_dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
      // 
      // _QuantAnalysisUnpinnedTabAreaRight
      // 
      resources.ApplyResources(this._QuantAnalysisUnpinnedTabAreaRight, "_QuantAnalysisUnpinnedTabAreaRight");
      this._QuantAnalysisUnpinnedTabAreaRight.Name = "_QuantAnalysisUnpinnedTabAreaRight";
      this._QuantAnalysisUnpinnedTabAreaRight.Owner = this.m_dockManager;
      // 
      // _QuantAnalysisUnpinnedTabAreaTop
      // 
      resources.ApplyResources(this._QuantAnalysisUnpinnedTabAreaTop, "_QuantAnalysisUnpinnedTabAreaTop");
      this._QuantAnalysisUnpinnedTabAreaTop.Name = "_QuantAnalysisUnpinnedTabAreaTop";
      this._QuantAnalysisUnpinnedTabAreaTop.Owner = this.m_dockManager;
      // 
      // _QuantAnalysisUnpinnedTabAreaBottom
      // 
      resources.ApplyResources(this._QuantAnalysisUnpinnedTabAreaBottom, "_QuantAnalysisUnpinnedTabAreaBottom");
      this._QuantAnalysisUnpinnedTabAreaBottom.Name = "_QuantAnalysisUnpinnedTabAreaBottom";
      this._QuantAnalysisUnpinnedTabAreaBottom.Owner = this.m_dockManager;
      // 
      // _QuantAnalysisAutoHideControl
      // 
      this._QuantAnalysisAutoHideControl.Controls.Add(this.dockableWindow1);
      resources.ApplyResources(this._QuantAnalysisAutoHideControl, "_QuantAnalysisAutoHideControl");
      this._QuantAnalysisAutoHideControl.Name = "_QuantAnalysisAutoHideControl";
      this._QuantAnalysisAutoHideControl.Owner = this.m_dockManager;
      // 
      // dockableWindow1
      // 
      this.dockableWindow1.Controls.Add(this.m_methodTasksPane);
      resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
      this.dockableWindow1.Name = "dockableWindow1";
      this.dockableWindow1.Owner = this.m_dockManager;
      // 
      // windowDockingArea1
      // 
      resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
      this.windowDockingArea1.Name = "windowDockingArea1";
      this.windowDockingArea1.Owner = this.m_dockManager;
      // 
      // windowDockingArea2
      // 
      this.windowDockingArea2.Controls.Add(this.dockableWindow2);
      resources.ApplyResources(this.windowDockingArea2, "windowDockingArea2");
      this.windowDockingArea2.Name = "windowDockingArea2";
      this.windowDockingArea2.Owner = this.m_dockManager;
      // 
      // dockableWindow2
      // 
      this.dockableWindow2.Controls.Add(this.m_worktablePane);
      resources.ApplyResources(this.dockableWindow2, "dockableWindow2");
      this.dockableWindow2.Name = "dockableWindow2";
      this.dockableWindow2.Owner = this.m_dockManager;
      // 
      // dockableWindow3
      // 
      this.dockableWindow3.Controls.Add(this.m_chromSpecPane);
      resources.ApplyResources(this.dockableWindow3, "dockableWindow3");
      this.dockableWindow3.Name = "dockableWindow3";
      this.dockableWindow3.Owner = this.m_dockManager;
      // 
      // windowDockingArea3
      // 
      this.windowDockingArea3.Controls.Add(this.dockableWindow4);
      this.windowDockingArea3.Controls.Add(this.dockableWindow3);
      resources.ApplyResources(this.windowDockingArea3, "windowDockingArea3");
      this.windowDockingArea3.Name = "windowDockingArea3";
      this.windowDockingArea3.Owner = this.m_dockManager;
      // 
      // dockableWindow4
      // 
      this.dockableWindow4.Controls.Add(this.m_calCurvePane);
      resources.ApplyResources(this.dockableWindow4, "dockableWindow4");
      this.dockableWindow4.Name = "dockableWindow4";
      this.dockableWindow4.Owner = this.m_dockManager;
      // 
      // dockableWindow6
      // 
      resources.ApplyResources(this.dockableWindow6, "dockableWindow6");
      this.dockableWindow6.Name = "dockableWindow6";
      // 
      // m_statusBar
      // 
      resources.ApplyResources(this.m_statusBar, "m_statusBar");
      this.m_statusBar.Name = "m_statusBar";
      this.m_statusBar.Size = new System.Drawing.Size(779, 21);
      ultraStatusPanel1.Key = "Main";
      ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
      ultraStatusPanel2.Key = "Sample";
      ultraStatusPanel2.MinWidth = 100;
      ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
      ultraStatusPanel3.Key = "Compound";
      ultraStatusPanel3.MinWidth = 100;
      ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
      ultraStatusPanel4.Key = "Table";
      ultraStatusPanel4.MinWidth = 100;
      ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
      ultraStatusPanel5.Key = "Position";
      ultraStatusPanel5.MinWidth = 100;
      ultraStatusPanel5.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
      this.m_statusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5});
      // 
      // windowDockingArea4
      // 
      this.windowDockingArea4.Controls.Add(this.dockableWindow5);
      resources.ApplyResources(this.windowDockingArea4, "windowDockingArea4");
      this.windowDockingArea4.Name = "windowDockingArea4";
      this.windowDockingArea4.Owner = this.m_dockManager;
      // 
      // dockableWindow5
      // 
      this.dockableWindow5.Controls.Add(this.m_methodTablePane);
      resources.ApplyResources(this.dockableWindow5, "dockableWindow5");
      this.dockableWindow5.Name = "dockableWindow5";
      this.dockableWindow5.Owner = this.m_dockManager;
      // 
      // windowDockingArea5
      // 
      this.windowDockingArea5.Controls.Add(this.dockableWindow7);
      resources.ApplyResources(this.windowDockingArea5, "windowDockingArea5");
      this.windowDockingArea5.Name = "windowDockingArea5";
      this.windowDockingArea5.Owner = this.m_dockManager;
      // 
      // dockableWindow7
      // 
      this.dockableWindow7.Controls.Add(this.m_methodErrorListPane);
      resources.ApplyResources(this.dockableWindow7, "dockableWindow7");
      this.dockableWindow7.Name = "dockableWindow7";
      this.dockableWindow7.Owner = this.m_dockManager;
      // 
      // windowDockingArea6
      // 
      resources.ApplyResources(this.windowDockingArea6, "windowDockingArea6");
      this.windowDockingArea6.Name = "windowDockingArea6";
      this.windowDockingArea6.Owner = this.m_dockManager;
      // 
      // windowDockingArea7
      // 
      resources.ApplyResources(this.windowDockingArea7, "windowDockingArea7");
      this.windowDockingArea7.Name = "windowDockingArea7";
      this.windowDockingArea7.Owner = this.m_dockManager;
      // 
      // QuantAnalysisForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this._QuantAnalysisAutoHideControl);
      this.Controls.Add(this.dockableWindow6);
      this.Controls.Add(this.windowDockingArea1);
      this.Controls.Add(this.windowDockingArea5);
      this.Controls.Add(this.windowDockingArea4);
      this.Controls.Add(this.windowDockingArea3);
      this.Controls.Add(this.windowDockingArea2);
      this.Controls.Add(this._QuantAnalysisUnpinnedTabAreaBottom);
      this.Controls.Add(this._QuantAnalysisUnpinnedTabAreaTop);
      this.Controls.Add(this._QuantAnalysisUnpinnedTabAreaRight);
      this.Controls.Add(this._QuantAnalysisUnpinnedTabAreaLeft);
      this.Controls.Add(this.m_statusBar);
      this.Name = "QuantAnalysisForm";
      ((System.ComponentModel.ISupportInitialize)(this.m_methodTasksPane)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).EndInit();
      this._QuantAnalysisAutoHideControl.ResumeLayout(false);
      this.dockableWindow1.ResumeLayout(false);
      this.windowDockingArea2.ResumeLayout(false);
      this.dockableWindow2.ResumeLayout(false);
      this.dockableWindow2.PerformLayout();
      this.dockableWindow3.ResumeLayout(false);
      this.dockableWindow3.PerformLayout();
      this.windowDockingArea3.ResumeLayout(false);
      this.dockableWindow4.ResumeLayout(false);
      this.dockableWindow4.PerformLayout();
      this.windowDockingArea4.ResumeLayout(false);
      this.dockableWindow5.ResumeLayout(false);
      this.windowDockingArea5.ResumeLayout(false);
      this.dockableWindow6.ResumeLayout(false);
      this.dockableWindow7.ResumeLayout(false);
      this.ResumeLayout(false);

        }

    #endregion Windows Form Designer generated code

    #region Docking related methods
    /// <summary>
    /// Set when LoadBatchDockState finds no batch layout file; InitDockState then starts with
    /// TableTop instead of the stored layout name.
    /// </summary>
    private bool m_notConfigFile = false;
    private bool m_notMethodConfigFile = false;
    /// <summary>
    /// True while code, not the user, moves panes; the docking handlers then leave both layout
    /// names alone.
    /// </summary>
    private bool m_layoutChanging = false;
    /// <summary>
    /// Layout name of the batch view; OnClosed stores it in the configuration.
    /// </summary>
    private WindowLayout m_windowLayout = WindowLayout.Custom;
    /// <summary>
    /// Layout name of the method view; SaveMethodDockState stores it in the configuration.
    /// </summary>
    private WindowLayout m_methodWindowLayout = WindowLayout.Custom;

    public WindowLayout WindowLayout
    {
      get { return m_windowLayout; }
      set { m_windowLayout = value; }
    }

    public WindowLayout MethodWindowLayout
    {
      get { return m_methodWindowLayout; }
      set { m_methodWindowLayout = value; }
    }
    #endregion

    #region Docking related methods
    /// <summary>
    /// Loads the batch layout and the dock styles, then, outside design mode, disposes the
    /// designer's method panes, so the form starts in the batch view.
    /// </summary>
    private void InitDockState()
    {
      // Load dock settings
      LoadBatchDockState();
      InitDockStyles();
      if (false == DesignMode)
        CloseMethodPanes();

      // Status bar design
      switch (m_dockManager.WindowStyle)
      {
        // The status bar style follows the dock window style, and any style not listed gets
        // Standard.
        case Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008:
          m_statusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
          break;
        case Infragistics.Win.UltraWinDock.WindowStyle.Office2003:
          m_statusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
          break;
        case Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005:
          m_statusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.VisualStudio2005;
          break;
        default:
          m_statusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Standard;
          break;
      }
      m_statusBar.Visible = UIConfiguration.StatusBarVisible;

      // Load toolbar settings
      try
      {
        // Toolbar state comes from the user configuration folder as toolbars.<culture>. A load
        // failure is traced and the toolbars stay as built.
        CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        StringBuilder filePath = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
        filePath.Append(System.IO.Path.DirectorySeparatorChar);
        filePath.AppendFormat(ToolbarFileNameFormat, culture.Name);
        m_toolbarsMgr.LoadState(filePath.ToString());
      }
      catch (Exception exp)
      {
        Trace.WriteLineIf(ts.TraceError, "Exception occurs while loading toolbar status:\r\n" + exp, CatError);
      }

      try
      {
        // A missing or invalid style name throws an ArgumentException (ArgumentNullException
        // derives from it), which is traced and leaves the current style.
        string intialValue = UIConfiguration.ToolbarStyle;
        Infragistics.Win.UltraWinToolbars.ToolbarStyle initialStyle = (Infragistics.Win.UltraWinToolbars.ToolbarStyle)
            Enum.Parse(typeof(Infragistics.Win.UltraWinToolbars.ToolbarStyle), intialValue);
        m_toolbarsMgr.ToolbarStyle = initialStyle;
      }
      catch (ArgumentException ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
      }

      // Load window layout
      if (m_notConfigFile)
        m_windowLayout = WindowLayout.TableTop;
      else
      {
        // With no batch layout file the layout is TableTop. Otherwise the stored name is parsed,
        // and any parse failure gives Custom.
        try { m_windowLayout = (WindowLayout)Enum.Parse(typeof(WindowLayout), UIConfiguration.WindowLayout); }
        catch { m_windowLayout = WindowLayout.Custom; }
      }
    }

    void InitDockStyles()
    {
      // VisualStudio2008 is used when no style is configured or when the configured text does not
      // parse; a bad value also shows a configuration error message.
      Infragistics.Win.UltraWinDock.WindowStyle windowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2008;
      string styleValue = UIConfiguration.DockWindowStyle;
      if (null != styleValue)
      {
        try
        {
          windowStyle = (Infragistics.Win.UltraWinDock.WindowStyle)Enum.Parse(typeof(Infragistics.Win.UltraWinDock.WindowStyle), styleValue);
        }
        catch (Exception)
        {
          UiUtilities.ShowMessage(null, Resources.ErrMsg_ConfigurationError, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      m_dockManager.WindowStyle = windowStyle;

      Infragistics.Win.DefaultableBoolean dockAllowFlexDocking = UIConfiguration.DockAllowFlexDocking
          ? Infragistics.Win.DefaultableBoolean.True
          : Infragistics.Win.DefaultableBoolean.False;
      Infragistics.Win.DefaultableBoolean dockAllowShowPin = UIConfiguration.DockAllowShowPin
          ? Infragistics.Win.DefaultableBoolean.True
          : Infragistics.Win.DefaultableBoolean.False;
      // Pin buttons and per-pane pinning follow one setting, and dragging and docking as tabs
      // follow the other. Dropping onto the dock manager is always off.
      m_dockManager.ShowPinButton = Infragistics.Win.DefaultableBoolean.True == dockAllowShowPin;
      m_dockManager.DefaultPaneSettings.AllowPin = dockAllowShowPin;
      m_dockManager.DefaultPaneSettings.AllowDragging = dockAllowFlexDocking;
      m_dockManager.DefaultPaneSettings.AllowDockAsTab = dockAllowFlexDocking;
      m_dockManager.AllowDrop = false;
    }

    void RestoreDefaultPaneState(Infragistics.Win.UltraWinDock.DockablePaneBase pane)
    {
      pane.Show();
      pane.Dock(false);
      pane.Pin();
    }

    /// <summary>
    /// Rebuilds the whole dock layout from new panes that wrap the existing controls. horizontal
    /// sets the split direction of the main area and of the chromatogram group. tableIsNext puts
    /// the table pane after the group instead of before it. Captions come from the cached title
    /// fields.
    /// </summary>
    void LayoutPanes(bool horizontal, bool tableIsNext)
    {
      Infragistics.Win.UltraWinDock.UltraDockManager dockManager = DockManager;
      try
      {
        Rectangle bounds = this.ClientRectangle;
        dockManager.BeginUpdate();

        // close all panes, and remove all dockable panes
        Infragistics.Win.UltraWinDock.DockableControlPane methodErrorListPane = dockManager.ControlPanes.Exists("MethodErrorListPane")
            ? dockManager.ControlPanes["MethodErrorListPane"]
            : null;
        // Recorded before everything is closed, so in method mode the error list stays open only
        // if it was open before the rebuild.
        bool horzError = (null != methodErrorListPane) && (!methodErrorListPane.Closed);

        foreach (Infragistics.Win.UltraWinDock.DockableControlPane pane in dockManager.ControlPanes)
          pane.Close();

        // All control panes are removed so that new ones with the same keys can be added below.
        while (0 < dockManager.ControlPanes.Count)
          dockManager.ControlPanes.RemoveAt(0);

        // prepare construct layout
        bool methodMode = m_dataNavigator.PresentationState.EditingMethod;
        Infragistics.Win.UltraWinDock.DockableControlPane worktablePane = new Infragistics.Win.UltraWinDock.DockableControlPane("WorktablePane", m_worktablePane);
        worktablePane.Text = m_batchTitle;
        Infragistics.Win.UltraWinDock.DockableControlPane chromSpecPane = new Infragistics.Win.UltraWinDock.DockableControlPane("ChromSpecPane", m_chromSpecPane);
        chromSpecPane.Text = m_chromTitle;
        Infragistics.Win.UltraWinDock.DockableControlPane calCurvePane = new Infragistics.Win.UltraWinDock.DockableControlPane("CalCurvePane", m_calCurvePane);
        calCurvePane.Text = m_calTitle;
        Infragistics.Win.UltraWinDock.DockableControlPane methodTablePane = (null == m_methodTablePane) ? null :
            new Infragistics.Win.UltraWinDock.DockableControlPane("MethodTablePane", m_methodTablePane);
        if (null != methodTablePane)
          methodTablePane.Text = m_methodTitle;
        Infragistics.Win.UltraWinDock.DockableControlPane methodTasksPane = (null == m_methodTasksPane) ? null :
            new Infragistics.Win.UltraWinDock.DockableControlPane("MethodTasksPane", m_methodTasksPane);
        if (null != methodTasksPane)
          methodTasksPane.Text = Resources.PaneCaption_MethodTasks;
        methodErrorListPane = (null == m_methodErrorListPane) ? null :
            new Infragistics.Win.UltraWinDock.DockableControlPane("MethodErrorListPane", m_methodErrorListPane);
        if (null != methodErrorListPane)
          methodErrorListPane.Text = Resources.PaneCaption_MethodErrorList;

        Infragistics.Win.UltraWinDock.DockableGroupPane group = new Infragistics.Win.UltraWinDock.DockableGroupPane();
        // The group and the main area always split in opposite directions: horizontal gives a
        // horizontally split group inside a vertically split main area.
        group.ChildPaneStyle = horizontal ? Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit :
            Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
        Infragistics.Win.UltraWinDock.DockAreaPane mainPane = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight);
        mainPane.ChildPaneStyle = horizontal ? Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit :
            Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;

        // construct  layout
        if (methodMode)
        {
          // In method mode the worktable and calibration panes are added closed. The method table
          // goes before or after the group of chromatogram and error list, and the tasks pane gets
          // its own left area one fifth of the client width, so a 1000 by 600 client gives a 200
          // by 600 area.
          group.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.VerticalSplit;
          mainPane.Panes.Add(worktablePane);
          mainPane.Panes.Add(calCurvePane);
          worktablePane.Close();
          calCurvePane.Close();
          if (!tableIsNext)
            mainPane.Panes.Add(methodTablePane);
          group.Panes.Add(chromSpecPane);

          if (null != methodErrorListPane)
          {
            group.Panes.Add(methodErrorListPane);
            if (!horzError)
              methodErrorListPane.Close();
          }
          mainPane.Panes.Add(group);
          if (tableIsNext)
            mainPane.Panes.Add(methodTablePane);

          Infragistics.Win.UltraWinDock.DockAreaPane leftPane = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft);
          leftPane.Size = new Size(bounds.Width / 5, bounds.Height);
          leftPane.Panes.Add(methodTasksPane);

          dockManager.DockAreas.Add(leftPane);
        }
        else
        {
          // In batch mode chromatogram and calibration share a group, and the worktable goes
          // before it or, when tableIsNext is set, after it.
          group.Panes.Add(chromSpecPane);
          group.Panes.Add(calCurvePane);

          if (tableIsNext)
          {
            mainPane.Panes.Add(group);
            mainPane.Panes.Add(worktablePane);
          }
          else
          {
            mainPane.Panes.Add(worktablePane);
            mainPane.Panes.Add(group);

            // Only in the horizontal, table-first layout does the chromatogram pane take 19/31 of
            // the group width and half the client height; a group 310 wide gives it 190.
            if (horizontal)
              group.Panes["ChromSpecPane"].Size = new Size((group.Size.Width * 19) / 31, bounds.Height / 2);
          }
        }
        dockManager.DockAreas.Add(mainPane);

        // hide chromatogram pane for in-method, extracted ion scenario (FB 4787)
        if (methodMode && PresentationState.EditMethodState.GetAnalysisMode == AnalysisMode.ExtractedIon.ToString())
          chromSpecPane.Close();

        // The calibration plot starts at half the client width, e.g. 500 for a client 1000 wide.
        m_calCurvePane.SetInitialPlotControlWidth(bounds.Width / 2);
      }
      finally
      {
        // EndUpdate runs even when building fails, so the dock manager is not left suspended.
        dockManager.EndUpdate();
      }
    }

    /// <summary>
    /// The horizontal, table-first layout, which is also the one used for TableTop.
    /// </summary>
    internal void ResetLayout()
    {
      LayoutPanes(true, false);
    }

    /// <summary>
    /// Applies a preset and records it as the layout of the active view. TableTop is horizontal
    /// with the table first, TableLeft is vertical with the table first, and TableRight is vertical
    /// with the table after the group. Other values change nothing. m_layoutChanging is held so the
    /// rebuild does not mark the layout Custom.
    /// </summary>
    public void LayoutPanes(int pattern)
    {
      try
      {
        m_layoutChanging = true;
        bool methodMode = this.PresentationState.EditingMethod;
        switch ((WindowLayout)pattern)
        {
          case WindowLayout.TableTop:
            ResetLayout();
            if (methodMode)
              m_methodWindowLayout = WindowLayout.TableTop;
            else
              m_windowLayout = WindowLayout.TableTop;
            break;
          case WindowLayout.TableLeft:
            LayoutPanes(false, false);
            if (methodMode)
              m_methodWindowLayout = WindowLayout.TableLeft;
            else
              m_windowLayout = WindowLayout.TableLeft;
            break;
          case WindowLayout.TableRight:
            LayoutPanes(false, true);
            if (methodMode)
              m_methodWindowLayout = WindowLayout.TableRight;
            else
              m_windowLayout = WindowLayout.TableRight;
            break;
        }
      }
      finally
      {
        m_layoutChanging = false;
      }
    }

    /// <summary>
    /// Shows, docks and pins the pane whose key matches, and closes every other pane. The
    /// calibration pane's plot is widened to the full client width. An unknown key closes all panes
    /// and records no layout.
    /// </summary>
    public void MaximizePane(string paneKey)
    {
      Infragistics.Win.UltraWinDock.DockablePaneBase pane;
      try
      {
        m_layoutChanging = true;
        m_dockManager.BeginUpdate();
        m_dockManager.Visible = false;
        foreach (Infragistics.Win.UltraWinDock.DockablePaneBase paneLoop in m_dockManager.ControlPanes)
        {
          pane = paneLoop;
          if (pane.Key == paneKey)
          {
            pane.Show();
            pane.Dock(false);
            pane.Pin();
            if (paneKey == "CalCurvePane")
            {
              Rectangle bounds = this.ClientRectangle;
              m_calCurvePane.SetInitialPlotControlWidth(bounds.Width);
            }
          }
          else
          {
            pane.Close();
          }
        }
      }
      finally
      {
        m_dockManager.Visible = true;
        m_dockManager.EndUpdate();
        m_layoutChanging = false;
      }

      // The worktable always sets the batch layout and the method table always sets the method
      // layout, while the calibration and chromatogram panes set the layout of the current view.
      switch (paneKey)
      {
        case "WorktablePane":
          m_windowLayout = WindowLayout.TableMax;
          break;
        case "MethodTablePane":
          m_methodWindowLayout = WindowLayout.TableMax;
          break;
        case "CalCurvePane":
          if (PresentationState.EditingMethod)
            m_methodWindowLayout = WindowLayout.CalibrationMax;
          else
            m_windowLayout = WindowLayout.CalibrationMax;
          break;
        case "ChromSpecPane":
          if (PresentationState.EditingMethod)
            m_methodWindowLayout = WindowLayout.CompoundMax;
          else
            m_windowLayout = WindowLayout.CompoundMax;
          break;
      }
    }

    /// <summary>
    /// Docks the navigator pane.
    /// </summary>
    /// <returns>The size of navigator pane</returns>
    /// <param name='pane'></param>
    internal Size DockNavigatorPane(Infragistics.Win.UltraWinDock.DockableControlPane pane)
    {
      pane.Show();
      pane.Dock(false);
      pane.Pin();

      Infragistics.Win.UltraWinDock.DockAreaPane dapane = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft);
      Rectangle bounds = this.ClientRectangle;
      // One fifth of the client width and the full height: a 1000 by 600 client gives 200 by 600,
      // and that size is also returned.
      Size szNavigatorPane = new Size(bounds.Width / 5, bounds.Height);
      dapane.Size = szNavigatorPane;
      pane.RepositionToGroup(dapane, 0);
      // Inserted at index 0, so the new left area comes before the existing dock areas.
      m_dockManager.DockAreas.Insert(dapane, 0);

      return szNavigatorPane;
    }

    private void LoadBatchDockState()
    {
      Trace.WriteLineIf(ts.TraceInfo, "Enter - LoadBatchDockState", CatEnter);
      try
      {
        m_dockManager.BeginUpdate();
        CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        StringBuilder path = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
        path.Append(System.IO.Path.DirectorySeparatorChar);
        // Reads the user configuration folder's layout.<culture>.config, e.g. layout.en-US.config.
        path.AppendFormat(LayoutFileNameFormat, culture.Name);
        if (File.Exists(path.ToString()))
        {
          m_dockManager.LoadFromXML(path.ToString());
          // Reapplies the per-pane drag and dock settings to every loaded pane through the toggle
          // handler.
          foreach (Infragistics.Win.UltraWinDock.DockableControlPane pane in m_dockManager.ControlPanes)
            OnAfterToggleDockState(m_dockManager, new Infragistics.Win.UltraWinDock.PaneEventArgs(pane));
        }
        else
        {
          // Records the missing file for InitDockState and builds a preset layout instead.
          m_notConfigFile = true;
          LayoutPanes(1);
        }
      }
      catch (Exception ex)
      {
        // Load errors are only traced, and EndUpdate still runs.
        Trace.WriteLineIf(ts.TraceError, "Exception occured while loading layout:\r\n" + ex, CatError);
      }
      finally
      {
        m_dockManager.EndUpdate();
        Trace.WriteLineIf(ts.TraceInfo, "Finish - LoadBatchDockState", CatFinish);
      }
    }

    void SaveBatchDockState()
    {
      Trace.WriteLineIf(ts.TraceInfo, "Enter - SaveBatchDockState", CatEnter);
      try
      {
        CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        StringBuilder path = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
        // The user configuration folder is created if it does not exist yet.
        if (!Directory.Exists(path.ToString()))
          Directory.CreateDirectory(path.ToString());
        path.Append(System.IO.Path.DirectorySeparatorChar);
        path.AppendFormat(LayoutFileNameFormat, culture.Name);
        using (Stream stream = new FileStream(path.ToString(), FileMode.OpenOrCreate, FileAccess.Write))
        {
          // OpenOrCreate keeps the bytes of an existing file, so the length is cut to zero first;
          // otherwise a shorter layout would leave the end of the older one behind.
          stream.SetLength(0);
          m_dockManager.SaveAsXML(stream);
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, "Exception occurs while saving layout:\r\n" + ex, CatError);
      }
      finally
      {
        Trace.WriteLineIf(ts.TraceInfo, "Finish - SaveBatchDockState", CatFinish);
      }
    }

    private void LoadMethodDockState()
    {
      Trace.WriteLineIf(ts.TraceInfo, "Enter - LoadMethodDockState", CatEnter);
      try
      {
        CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        m_dockManager.BeginUpdate();
        StringBuilder path = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
        path.Append(System.IO.Path.DirectorySeparatorChar);
        // The method layout comes from layout.method.<culture>.config. A missing file gives a
        // preset layout and sets m_notMethodConfigFile.
        path.AppendFormat(LayoutMethodFileNameFormat, culture.Name);
        if (File.Exists(path.ToString()))
        {
          m_dockManager.LoadFromXML(path.ToString());
          foreach (Infragistics.Win.UltraWinDock.DockableControlPane pane in m_dockManager.ControlPanes)
            OnAfterToggleDockState(m_dockManager, new Infragistics.Win.UltraWinDock.PaneEventArgs(pane));
        }
        else
        {
          m_notMethodConfigFile = true;
          LayoutPanes(1);
        }

        // For ExtractedIon batches the chromatogram pane is closed, with m_layoutChanging held so
        // the close is not counted as a user change.
        if (this.DataNavigator.GetBatchAnalysisMode == AnalysisMode.ExtractedIon.ToString())
        {
          try
          {
            m_layoutChanging = true;
            Infragistics.Win.UltraWinDock.DockableControlPane pane = m_dockManager.ControlPanes["ChromSpecPane"];
            if (null != pane)
              pane.Close();
          }
          finally
          {
            m_layoutChanging = false;
          }
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, "Exception occured while loading layout:\r\n" + ex, CatError);
        // Unlike the batch loader, errors here are rethrown after tracing.
        throw;
      }
      finally
      {
        m_dockManager.EndUpdate();
        Trace.WriteLineIf(ts.TraceInfo, "Finish - LoadMethodDockState", CatFinish);
      }

      // With no method layout file the layout is TableTop. Otherwise the stored name is parsed,
      // and a parse failure gives Custom.
      if (m_notMethodConfigFile)
      {
        m_methodWindowLayout = WindowLayout.TableTop;
      }
      else
      {
        try { m_methodWindowLayout = (WindowLayout)Enum.Parse(typeof(WindowLayout), UIConfiguration.MethodWindowLayout); }
        catch { m_methodWindowLayout = WindowLayout.Custom; }
      }

      // Outside ExtractedIon, a closed chromatogram pane marks the method layout Custom.
      if (this.DataNavigator.GetBatchAnalysisMode != AnalysisMode.ExtractedIon.ToString())
      {
        Infragistics.Win.UltraWinDock.DockableControlPane pane = m_dockManager.ControlPanes["ChromSpecPane"];
        if (null != pane && pane.Closed)
        {
          m_methodWindowLayout = WindowLayout.Custom;
        }
      }
    }

    private void SaveMethodDockState()
    {
      Trace.WriteLineIf(ts.TraceInfo, "Enter - SaveMethodDockState", CatEnter);
      try
      {
        // The layout name is stored before the file is written, so it is kept even if writing
        // fails.
        UIConfiguration.MethodWindowLayout = m_methodWindowLayout.ToString();
        CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        StringBuilder path = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
        if (!Directory.Exists(path.ToString()))
          Directory.CreateDirectory(path.ToString());
        path.Append(System.IO.Path.DirectorySeparatorChar);
        path.AppendFormat(LayoutMethodFileNameFormat, culture.Name);
        using (Stream stream = new FileStream(path.ToString(), FileMode.OpenOrCreate, FileAccess.Write))
        {
          stream.SetLength(0);
          m_dockManager.SaveAsXML(stream);
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, "Exception occurred while saving layout:\r\n" + ex, CatError);
        // Rethrown after tracing. OnMethodEditingEnding calls this before closing the method
        // panes, so an exception here stops that handler with the method panes still in place.
        throw;
      }
      finally
      {
        Trace.WriteLineIf(ts.TraceInfo, "Finish - SaveMethodDockState", CatFinish);
      }
    }

    private void OpenMethodPanes()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalysisForm));
      // A disposed method table control is rebuilt with the name and resources captured at
      // construction. The created event then fires and the toolbar manager receives the new
      // control.
      if (null == m_methodTablePane)
      {
        m_methodTablePane = new QuantMethodCtrl();
        m_methodTablePane.Name = m_methodTablePaneName;
        resources.ApplyResources(m_methodTablePane, m_methodTablePaneName);
        OnMethodTablePaneCreated(EventArgs.Empty);
        m_toolbarsMgr.SetPaneControl("MethodTablePane", m_methodTablePane);
        m_methodTablePane.SetPresentationState(m_dataNavigator.PresentationState);
        m_methodTablePane.SetToolbarsManager(m_toolbarsMgr);
      }
      // If the loaded layout lacks the pane, it is added in its own right-docked area.
      if (!m_dockManager.ControlPanes.Exists("MethodTablePane"))
      {
        Infragistics.Win.UltraWinDock.DockableControlPane dcpane = new Infragistics.Win.UltraWinDock.DockableControlPane("MethodTablePane");
        dcpane.Text = m_methodTablePaneCaption;
        m_dockManager.ControlPanes.Add(dcpane);
        Infragistics.Win.UltraWinDock.DockAreaPane panePaned = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight);
        panePaned.Panes.Add(dcpane);
        m_dockManager.DockAreas.Add(panePaned);
      }
      Infragistics.Win.UltraWinDock.DockableControlPane worktablePane = m_dockManager.ControlPanes["WorktablePane"];
      Infragistics.Win.UltraWinDock.DockableControlPane paneEdit = m_dockManager.ControlPanes["MethodTablePane"];
      Infragistics.Win.UltraWinDock.DockableControlPane calCurvePane = m_dockManager.ControlPanes["CalCurvePane"];
      paneEdit.Control = m_methodTablePane;
      
      // The method table takes the worktable pane's size. The worktable and calibration panes are
      // then closed, so the method table appears in their place.
      paneEdit.Size = worktablePane.Size;
      paneEdit.Show();
      
      worktablePane.Close();
      calCurvePane.Close();

      if (this.DataNavigator.GetBatchAnalysisMode == AnalysisMode.ExtractedIon.ToString())
      {
        Infragistics.Win.UltraWinDock.DockableControlPane myStatPane = m_dockManager.ControlPanes["ChromSpecPane"];
        myStatPane.Close();
      }

      if (null == m_methodTasksPane)
      {
        m_methodTasksPane = new MethodTasksControl();
        resources.ApplyResources(m_methodTasksPane, m_methodTasksPaneName);
        m_methodTasksPane.Name = m_methodTasksPaneName;
        // Task definitions come from m_toolAssembly, which InitTools sets; failures here are only
        // traced.
        try
        {
          ToolDefinitionAssemblyAttribute attribute = ToolDefinitionAssemblyAttribute.GetAttribute(m_toolAssembly);
          ExplorerBarDefinition methodDefinitions = attribute.LoadMethodDefinitions(m_toolAssembly);
          m_methodTasksPane.SetupTasks(m_toolbarsMgr, methodDefinitions, m_toolAssembly, attribute.GetToolResource(m_toolAssembly),
              PresentationState, DataNavigator.GetBatchAnalysisMode);
        }
        catch (Exception exp)
        {
          Trace.WriteLineIf(ts.TraceError, exp, CatError);
        }
      }

      if (!m_dockManager.ControlPanes.Exists("MethodTasksPane"))
      {
        Infragistics.Win.UltraWinDock.DockableControlPane pane = new Infragistics.Win.UltraWinDock.DockableControlPane("MethodTasksPane", m_methodTasksPane);
        pane.Text = Resources.PaneCaption_MethodTasks;
        m_dockManager.ControlPanes.Add(pane);
        Infragistics.Win.UltraWinDock.DockAreaPane panePaned = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft);
        panePaned.Panes.Add(pane);
        m_dockManager.DockAreas.Add(panePaned);
      }
      Infragistics.Win.UltraWinDock.DockAreaPane paneP = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight);
      paneP.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
      m_dockManager.DockAreas.Add(paneP);
    }

    private void CloseMethodPanes()
    {
      // For each of the three method panes, the control is disposed, its dock pane is closed,
      // detached and removed, and the toolbar manager's reference is cleared. OpenMethodPanes and
      // ShowMethodErrorListPane then build fresh ones.
      if (null != m_methodTablePane)
      {
        m_methodTablePane.Dispose();
        m_methodTablePane = null;
      }
      if (m_dockManager.ControlPanes.Exists("MethodTablePane"))
      {
        Infragistics.Win.UltraWinDock.DockableControlPane pane = m_dockManager.ControlPanes["MethodTablePane"];
        pane.Close();
        // Detached before removal, so the removed pane no longer refers to the disposed control.
        pane.Control = null;
        m_dockManager.ControlPanes.Remove("MethodTablePane");
        m_toolbarsMgr.SetPaneControl("MethodTablePane", null);
      }

      if (null != m_methodTasksPane)
      {
        m_methodTasksPane.Dispose();
        m_methodTasksPane = null;
      }
      if (m_dockManager.ControlPanes.Exists("MethodTasksPane"))
      {
        Infragistics.Win.UltraWinDock.DockableControlPane pane = m_dockManager.ControlPanes["MethodTasksPane"];
        pane.Close();
        pane.Control = null;
        m_dockManager.ControlPanes.Remove("MethodTasksPane");
        m_toolbarsMgr.SetPaneControl("MethodTasksPane", null);
      }

      if (null != m_methodErrorListPane)
      {
        m_methodErrorListPane.Dispose();
        m_methodErrorListPane = null;
      }
      if (m_dockManager.ControlPanes.Exists("MethodErrorListPane"))
      {
        Infragistics.Win.UltraWinDock.DockableControlPane pane = m_dockManager.ControlPanes["MethodErrorListPane"];
        pane.Close();
        pane.Control = null;
        m_dockManager.ControlPanes.Remove("MethodErrorListPane");
        m_toolbarsMgr.SetPaneControl("MethodErrorListPane", null);
      }
    }

    /// <summary>
    /// Checks the layout against the current view before applying it. A layout with a method table
    /// is refused outside method editing, and one without a method table is refused during editing.
    /// The check loads into a throwaway form and dock manager, then the stream is rewound to its
    /// old position, so it must be seekable.
    /// </summary>
    public void LoadLayout(Stream stream)
    {
      long prevPos = stream.Position;
      try
      {
        using (Form form = new Form())
        {
          Control control = new Control();
          control.Name = m_methodTablePaneName;
          form.Controls.Add(control);
          using (Infragistics.Win.UltraWinDock.UltraDockManager dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager())
          {
            dockManager.HostControl = form;
            dockManager.LoadFromXML(stream);
            if (dockManager.ControlPanes.Exists("MethodTablePane") && !m_dataNavigator.PresentationState.EditingMethod)
            {
              UiUtilities.ShowMessage(this, Resources.ErrMsg_LayoutFileIsMethodMode, null,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
              return;
            }
            if (!dockManager.ControlPanes.Exists("MethodTablePane") && m_dataNavigator.PresentationState.EditingMethod)
            {
              UiUtilities.ShowMessage(this, Resources.ErrMsg_LayoutFileIsBatchMode, null,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
              return;
            }
          }
        }
      }
      catch (Exception exp)
      {
        // Any error in the trial load is shown, and the current layout stays untouched.
        UiUtilities.ShowMessage(this, exp.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      try
      {
        stream.Position = prevPos;
        m_dockManager.LoadFromXML(stream);
        // Reapplies the configured dock styles on top of the loaded layout.
        InitDockStyles();
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        throw;
      }
    }

    public void SaveLayout(Stream stream)
    {
      m_dockManager.SaveAsXML(stream);
    }

    void ShowMethodErrorListPane()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalysisForm));
      // Builds the control if needed, with the name and resources captured at construction.
      if (null == m_methodErrorListPane)
      {
        m_methodErrorListPane = new MethodErrorListCtrl();
        m_methodErrorListPane.Name = m_methodErrorListPaneName;
        resources.ApplyResources(m_methodErrorListPane, m_methodErrorListPaneName);
        m_methodErrorListPane.SetPresentationState(m_dataNavigator.PresentationState);
        m_toolbarsMgr.SetPaneControl("MethodErrorListPane", m_methodErrorListPane);
      }
      if (!m_dockManager.ControlPanes.Exists("MethodErrorListPane"))
      {
        Infragistics.Win.UltraWinDock.DockableControlPane pane = new Infragistics.Win.UltraWinDock.DockableControlPane("MethodErrorListPane");
        pane.Text = Resources.PaneCaption_MethodErrorList;
        bool visible = false;

        // A new pane is placed beside the chromatogram pane if that pane is open and floating.
        // Failing that, it goes beside the method table pane under the same test. Either way it
        // takes half that pane's size, so 400 by 300 gives 200 by 150. Otherwise it is docked at
        // the bottom.
        Infragistics.Win.UltraWinDock.DockablePaneBase methodPane = m_dockManager.ControlPanes["ChromSpecPane"];
        if (!methodPane.Closed &&
            Infragistics.Win.UltraWinDock.DockedState.Floating == methodPane.DockedState)
        {
          pane.Size = new Size(methodPane.Size.Width / 2, methodPane.Size.Height / 2);
          methodPane.Parent.Panes.Add(pane);
          visible = true;
        }
        if (!visible)
        {
          methodPane = m_dockManager.ControlPanes["MethodTablePane"];
          if (!methodPane.Closed &&
              Infragistics.Win.UltraWinDock.DockedState.Floating == methodPane.DockedState)
          {
            pane.Size = new Size(methodPane.Size.Width / 2, methodPane.Size.Height / 2);
            methodPane.Parent.Panes.Add(pane);
            visible = true;
          }
        }
        if (!visible)
        {
          try
          {
            pane.Dock(Infragistics.Win.UltraWinDock.DockedSide.Bottom);
          }
          catch
          {
            // If docking at the bottom throws, the pane joins the method table pane's group, then
            // is docked and pinned from there.
            methodPane.Parent.Panes.Add(pane);
            pane.Dock(false);
            pane.Pin();
          }
        }
      }
      Infragistics.Win.UltraWinDock.DockableControlPane dcpane = m_dockManager.ControlPanes["MethodErrorListPane"];
      // Whether new or existing, the pane gets the current control and is opened and activated.
      dcpane.Control = m_methodErrorListPane;
      dcpane.Closed = false;

      dcpane.Activate();
    }
    #endregion

    #region Instance variables
    private DataNavigator m_dataNavigator;
    private IUiState m_uiState;
    private ToolbarsManager m_toolbarsMgr;
    private SystemTools m_systemTools;
    private Assembly m_toolAssembly;
    private StatusBarController m_statusBarController;
    /// <summary>
    /// Set by ForceClose; _OnClosing then skips the prompts.
    /// </summary>
    private bool m_forceClose;
    /// <summary>
    /// True only while OnStartScript has disabled the window.
    /// </summary>
    private bool m_enableWindow;
    /// <summary>
    /// Names captured in the constructor, used to rebuild the disposed method controls.
    /// </summary>
    private string m_methodTablePaneName;
    private string m_methodTablePaneCaption;
    private string m_methodTasksPaneName;
    private string m_methodErrorListPaneName;
    /// <summary>
    /// The last captions given to each pane, reused when LayoutPanes creates new panes.
    /// </summary>
    private string m_batchTitle;
    private string m_chromTitle;
    private string m_methodTitle;
    private string m_calTitle;
    /// <summary>
    /// Set by SetConplianceLogon; makes the title show m_userName.
    /// </summary>
    private bool m_conplianceLogon;
    private System.ComponentModel.IContainer components;
    private Worktable m_worktablePane;
    /// <summary>
    /// Null from CloseMethodPanes until the next OpenMethodPanes. The same holds for the tasks
    /// pane, and for the error list until ShowMethodErrorListPane builds it.
    /// </summary>
    private QuantMethodCtrl m_methodTablePane;
    private MethodTasksControl m_methodTasksPane;
    private MethodErrorListCtrl m_methodErrorListPane;
    private CalCurve m_calCurvePane;
    private ChromSpec m_chromSpecPane;
    private Infragistics.Win.UltraWinDock.UltraDockManager m_dockManager;
    private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QuantAnalysisUnpinnedTabAreaLeft;
    private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QuantAnalysisUnpinnedTabAreaRight;
    private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QuantAnalysisUnpinnedTabAreaTop;
    private Infragistics.Win.UltraWinDock.UnpinnedTabArea _QuantAnalysisUnpinnedTabAreaBottom;
    private Infragistics.Win.UltraWinDock.AutoHideControl _QuantAnalysisAutoHideControl;
    private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
    private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
    private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
    private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
    private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
    private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
    private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
    private Infragistics.Win.UltraWinStatusBar.UltraStatusBar m_statusBar;
    private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
    private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
    private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow7;
    private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
    private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
    private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
    private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
    #endregion
  }
}
