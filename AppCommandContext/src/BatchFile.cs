/*
 * Opens a batch results file once and keeps its stream open for the object's lifetime, loads the
 * file's XML into a BatchDataSet, and writes one batch back to the same file. The constructor
 * never throws on open failures: it creates the file if absent, otherwise opens it read-only or
 * read-write, and leaves any I/O or permission error in Exception for the caller to check. Load
 * reads through BatchReader, upgrades the schema when the file's version differs from the
 * application's, then refreshes batchAttributes. Save copies one batch ID's rows into a fresh
 * QuantitationDataSet, writes them with BatchWriter to a temporary file, and then replaces the
 * stream's contents. SaveAs swaps in a new stream and restores the old one if anything fails;
 * Dispose closes the stream under the shared lock and deletes a file it created that was never
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// This class represents the data accessible from a specific batch TOS (QuantResults or CurveFitResults).
  /// </summary>
  public sealed partial class BatchFile : MarshalByRefObject
  {
    //-- Private fields -----------------------------------------------------------------
    private const string CatBase = "AppCommand.BatchFile";
    /// <summary>
    /// Trace categories passed to Trace.WriteLineIf; each one puts a severity tag before the base
    /// category, giving for example "[ERROR] AppCommand.BatchFile".
    /// </summary>
    private const string CatError = "[ERROR] " + BatchFile.CatBase;
    private const string CatWarning = "[WARNING] " + BatchFile.CatBase;
    private const string CatVerbose = "[VERBOSE] " + BatchFile.CatBase;

    /// <summary>
    /// Supplied by the owner, which passes its own lock, so Dispose synchronizes with the
    /// collection that holds this file.
    /// </summary>
    private object lockObject;

    private short batchId;
    private string dataPath;
    private string batchFilePath;
    private string fileName;
    private bool isNewFile;
    private bool dirty;

    private bool isSingleSample;

    /// <summary>
    /// Stays open from construction until Dispose; a read-write open shares only FileShare.Read, so
    /// other processes can read the file but cannot write it meanwhile.
    /// </summary>
    private FileStream stream;
    /// <summary>
    /// Holds the open failure caught by the constructor; it is null when the stream opened.
    /// </summary>
    private Exception exception;
    private BatchAttributes batchAttributes;

    private bool isReadOnly;

    //-- Construction and finalization --------------------------------------------------
    internal BatchFile(object lockObj, short id, string batchFileDir, string batchFileName, bool readOnly)
    {
      lockObject = lockObj;
      batchId = id;
      // Strips the results folder from the directory so DataPath names the data folder.
      dataPath = BatchFileDirToDataPath(batchFileDir);
      fileName = batchFileName;
      this.batchAttributes = new BatchAttributes();

      isReadOnly = readOnly;

      this.batchFilePath = GetFullPath(batchFileDir, this.fileName);
      // Decided before the open call; true means the constructor itself creates an empty file,
      // which Dispose removes unless Save runs first.
      this.isNewFile = !File.Exists(this.batchFilePath);
      try
      {
        if (this.isNewFile)
        {
          this.stream = new FileStream(this.batchFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
        }
        else
        {
          // A read-only open lets others both read and write the file, while a read-write open
          // lets others only read it.
          this.stream = new FileStream(this.batchFilePath, FileMode.Open,
                                       readOnly ? FileAccess.Read : FileAccess.ReadWrite,
                                       readOnly ? FileShare.ReadWrite : FileShare.Read);
        }
      }
      catch (IOException e) { this.exception = e; }
      catch (SecurityException e) { this.exception = e; }
      catch (UnauthorizedAccessException e) { this.exception = e; }
    }

    ~BatchFile()
    {
      // Dispose(false) does no work, because all cleanup sits in the disposing branch.
      this.Dispose(false);
    }

    internal void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        lock (this.lockObject)
        {
          // Computed before the stream is nulled: the file is deleted only if this object opened
          // it and no Save has cleared isNewFile. Closing comes first so this object's own handle
          // is released before the delete.
          bool deleteNewFile = (null != this.stream) && this.isNewFile;
          if (null != this.stream)
          {
            this.stream.Close();
            this.stream = null;
          }
          if (deleteNewFile)
            File.Delete(this.batchFilePath);

          // After disposal, the path properties and Exception return null.
          this.dataPath = null;
          this.batchFilePath = null;
          this.fileName = null;
          this.exception = null;
        }
      }
    }

    //-- Public properties --------------------------------------------------------------
    public short ID
    {
      get { return this.batchId; }
    }

    public bool IsNewFile
    {
      get { return this.isNewFile; }
    }

    public string DataPath
    {
      get { return this.dataPath; }
    }

    public string BatchFilePath
    {
      get { return this.batchFilePath; }
    }

    public string FileName
    {
      get { return this.fileName; }
    }

    public bool IsDirty
    {
      get { return this.dirty; }
    }

    public bool IsReadOnly
    {
      get { return this.isReadOnly; }
    }

    public BatchAttributes BatchAttributes
    {
      get { return this.batchAttributes; }
    }

    public BatchState BatchState
    {
      get { return this.BatchAttributes.BatchState; }
    }

    public bool IsSingleSampleMode
    {
      get { return this.isSingleSample; }
    }

    internal Exception Exception
    {
      get { return this.exception; }
    }

    //-- Private interface --------------------------------------------------------------
    internal void SetDirty(bool dirtyFlag)
    {
      this.dirty = dirtyFlag;
    }

    internal void SetBatchState(BatchState state)
    {
      this.BatchAttributes.BatchState = state;
    }

    internal void SetSingleSampleMode(bool singleSample)
    {
      this.isSingleSample = singleSample;
    }

    internal void Load(BatchDataSet dataset)
    {
      // Rewinds the stream, because an earlier Load or Save leaves the position at the end.
      this.stream.Position = 0;
      try
      {
        dataset.BeginChange();
        dataset.ColumnEventsDisabled = true;

        dataset.EnforceConstraints = false;
        foreach (DataTable table in dataset.Tables)
          table.BeginLoadData();

        // Commits the data set's current state, so RejectChanges in the catch rolls back only the
        // rows read by this load.
        dataset.AcceptChanges();

        // BatchReader stamps each added row with this file's batchId and reads the batch
        // attributes from the QuantitationDataSet element.
        using (BatchReader batchReader = new BatchReader(this.stream, dataset, this.batchId, this.batchAttributes))
          dataset.ReadXml(batchReader);

        // Runs the step-by-step upgrade only when the file's schema version differs from the
        // application's.
        if (this.batchAttributes.SchemaVersion != this.batchAttributes.AppSchemaVersion)
        {
          BatchSchemaUpgrade.ConvertDataSet(dataset, this.batchAttributes.SchemaVersion, this.batchAttributes.AppSchemaVersion);
        }

        // Runs after any upgrade, so the attributes come from the converted data set's extended
        // properties.
        this.batchAttributes.LoadFromExtendedProperties(dataset);
      }
      catch (System.Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, BatchFile.CatError);
        dataset.RejectChanges();
        throw;
      }
      finally
      {
        // Restores normal loading even after a failure. Setting EnforceConstraints back to true
        // re-checks all rows and throws ConstraintException if the loaded rows break a constraint.
        foreach (DataTable table in dataset.Tables)
          table.EndLoadData();

        dataset.EnforceConstraints = true;
        dataset.ColumnEventsDisabled = false;
        dataset.EndChange();
      }
    }

    internal void SaveAs(BatchDataSet dataset, short batchId, string path, string file)
    {
      // Only the stream and the path fields change here; the batchId parameter selects which rows
      // are written and does not change this file's ID.
      ts.Enter("SaveAs", BatchFile.CatBase);

      if (this.isSingleSample)
        throw new NotSupportedException(ExceptionMessages.SaveSingleSampleNotSupported);

      //create new stream
      FileStream oldStream = this.stream;
      bool oldReadOnly = this.isReadOnly;
      try
      {
        string fullPath = BatchFile.GetFullPath(path, file);
        // CreateNew throws if the target already exists; the old stream is then put back by the
        // catch.
        this.stream = new FileStream(fullPath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.Read);
        // Cleared so Save does not reject the write, which lets a batch that was opened read-only
        // be saved under a new name.
        this.isReadOnly = false;
        this.Save(dataset, batchId);
        // The old file is closed and the paths are switched only after Save has succeeded.
        oldStream.Close();
        this.batchFilePath = fullPath;
        this.dataPath = BatchFileDirToDataPath(path);
        this.fileName = file;
      }
      catch (System.Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, BatchFile.CatError);
        if (this.stream != oldStream)
          this.stream.Close();
        this.stream = oldStream;
        // Restores the state from before SaveAs, so the object keeps working on the original file.
        this.isReadOnly = oldReadOnly;
        throw;
      }
      finally
      {
        ts.Finish("SaveAs", BatchFile.CatBase);
      }
    }

    internal void Save(BatchDataSet dataset, short batchId)
    {
      if (this.isReadOnly)
      {
        throw new ApplicationCommandException(Properties.Resources.ErrMsg_BatchWasOpenedAsReadOnly);
      }

      this.batchAttributes.AnalystName = Environment.UserName;
      this.batchAttributes.BatchDataPathFileName = this.BatchFilePath;//Important: else the DataPath from a stale batch file might be saved if the BatchDataPath extended property happened to be missing.

      // Walks every row of the Batch table, not only those of batchId: a row with no data file
      // name takes its SampleName when that name ends in ".d" in any case, so "Sample1.D" becomes
      // its own DataFileName.
      foreach (QuantitationDataSet.BatchRow batchRow in dataset.Batch.Rows)
      {
        if (batchRow.IsDataFileNameNull())
        {
          string sampleName = batchRow.SampleName;
          if (sampleName.ToLower(CultureInfo.CurrentCulture).EndsWith(".d"))
          {
            batchRow.DataFileName = sampleName;
          }
        }
      }

      // Builds a standalone copy that holds only this batch's rows.
      using (QuantitationDataSet quantDataSet = new QuantitationDataSet())
      {
        //selectively copy data
        quantDataSet.EnforceConstraints = false;

        foreach (DataTable table in dataset.Tables)
        {
          // The filter reads as the BatchID column name, "=" and the ID, for example "...=3", and
          // picks that batch's rows in each table.
          DataRow[] rows = dataset.Tables[table.TableName].Select(SchemaConsts.BatchBatchID + "=" + batchId);
          quantDataSet.Merge(rows);

          // Each copied row gets BatchID -1, so the file stores no in-memory ID; when the file is
          // loaded again, BatchReader assigns the new ID.
          foreach (DataRow row in quantDataSet.Tables[table.TableName].Rows)
            row[SchemaConsts.BatchBatchID] = -1;
        }
        quantDataSet.AcceptChanges();
        quantDataSet.EnforceConstraints = true;

        //write data set out to temporary file
        string tempFileName = Path.GetTempFileName();
        // The whole document is written and hashed in a temporary file first, so a failure during
        // writing leaves the batch file untouched.
        using (FileStream tempFileStream = new FileStream(tempFileName, FileMode.Create, FileAccess.ReadWrite))
        {
          using (BatchWriter writer = new BatchWriter(tempFileStream, quantDataSet, this))
          {
            writer.WriteStartDocument();
            quantDataSet.WriteXml(writer);
            writer.WriteEndDocument();
            writer.Flush();
          }
        }

        //move contents of temporary file to TOS 
        this.stream.SetLength(0);

        // The batch file has just been truncated to zero length; the temporary file is copied into
        // it in 1024-byte chunks.
        using (FileStream tempFileStream = new FileStream(tempFileName, FileMode.Open, FileAccess.Read))
        {
          byte[] buffer = new byte[1024];
          int count = 0;
          while (0 < (count = tempFileStream.Read(buffer, 0, 1024)))
          {
            this.stream.Write(buffer, 0, count);
          }
        }
        this.stream.Flush();

        try
        {
          // A failed delete is only traced as a warning and does not fail the save.
          File.Delete(tempFileName);
        }
        catch (System.Exception ex)
        {
          Trace.WriteLineIf(ts.TraceWarning, "Failed to delete temporary file." + "\r\n" + ex, BatchFile.CatWarning);
        }

        // From here on Dispose keeps the file, and the batch counts as unmodified.
        this.isNewFile = false;
        this.dirty = false;
      }
    }

    internal void SetBatchAttributes(BatchAttributes batchAttributes, bool preserveAuditTrail)
    {
      bool oldAuditTrailState = this.BatchAttributes.AuditTrail;
      // Stores a clone, so later changes to the caller's object do not reach this file. With
      // preserveAuditTrail, the current AuditTrail flag is kept over the incoming one.
      this.batchAttributes = (BatchAttributes)batchAttributes.Clone();
      if (preserveAuditTrail)
      {
        this.batchAttributes.AuditTrail = oldAuditTrailState;
      }
    }

    public static string GetFullBatchPath(string batchFileDir, string fileName)
    {
      // The batch file stands in the results folder of the data folder, as the constructor opens it,
      // whether batchFileDir names the data folder or its results folder.
      return BatchFile.GetFullPath(System.IO.Path.Combine(BatchFileDirToDataPath(batchFileDir), BatchDataSet.QuantResultsDir), fileName);
    }

    //Translates BatchFileDir e.g. "c:\data\XX.d" to dataPath e.g. "C:\data"
    internal static string BatchFileDirToDataPath(string batchFileDir)
    {
      // Cuts the string at the last occurrence of QuantResultsDir and keeps what comes before it;
      // for example, "C:\data\" followed by QuantResultsDir gives "C:\data\". Input that does not
      // contain it is returned unchanged.
      string dataPath = batchFileDir;
      int offset = batchFileDir.LastIndexOf(BatchDataSet.QuantResultsDir);
      if (-1 != offset)
      {
        dataPath = batchFileDir.Remove(offset);
      }
      return dataPath;
    }

    internal static string GetFullPath(string batchFileDir, string fileName)
    {
      // Path.Combine returns fileName alone when it is rooted, and GetFullPath resolves relative
      // segments against the current directory.
      string inputPath = System.IO.Path.Combine(batchFileDir, fileName);
      return System.IO.Path.GetFullPath(inputPath);
    }
  }
}
