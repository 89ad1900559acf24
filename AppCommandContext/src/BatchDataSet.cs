using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// BatchDataSet.
  /// </summary>
  public sealed class BatchDataSet : DataSetBase
  {
    /// <summary>
    /// Path where the batch files are saved
    /// </summary>
    public static readonly string QuantResultsDir = "QuantResults";

    #region Category Strings for TraceSource Event Types
    private const string CatBase = "AppCommand.BatchDataSet";
    private const string CatError = "[ERROR] AppCommand.BatchDataSet";
    private const string CatVerbose = "[VERBOSE] AppCommand.BatchDataSet";
    #endregion Category Strings for TraceSource Event Types

    #region fields
    /// <summary>
    /// Holds all opened batch file objects
    /// </summary>
    private BatchFiles batchFiles;
    #endregion fields

    #region constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="context">Context</param>
    public BatchDataSet(AppCommandContext context):
      base(context)
    {
      // The batch file list shares the context's lock object.
      batchFiles = new BatchFiles( context.LockObject );
      ConnectTables( true );
    }
    #endregion constructor

    /// <summary>Number formats of the owning context.</summary>
    public INumericFormat NumberFormat
    {
      get { return CommandContext.NumberFormat; }
    }

    #region methods
    /// <summary>
    /// Cleanup dataset
    /// </summary>
    /// <param name="disposing">Is disposing</param>
    protected override void Dispose(bool disposing)
    {
      if( disposing )
      {
        // Tables are disconnected and batch files disposed under the lock. batchFiles is then set
        // to null, so a second Dispose skips it.
        lock( LockObject )
        {
          ConnectTables( false );
          if( batchFiles != null )
          {
            batchFiles.Dispose();
            batchFiles = null;
          }
        }
      }
      base.Dispose( disposing );
    }

    private void ConnectTables(bool connect)
    {
    }

    /// <summary>
    /// Gets the collection of opened batches
    /// </summary>
    public BatchFiles BatchFiles
    {
      get
      {
        return batchFiles;
      }
    }

    /// <summary>
    /// Get whether or not audit trail is enabled for the batch
    /// </summary>
    public bool AuditTrail
    {
      get
      {
        bool auditTrail = false;
        // Reported only when exactly one batch is open; with none or several it is false.
        if( batchFiles.Count == 1 )
        {
          BatchFile batchFile = batchFiles[0];
          auditTrail = batchFile.BatchAttributes.AuditTrail;
        }
        return auditTrail;
      }
    }

    /// <summary>
    /// Set the dirty flag
    /// </summary>
    /// <param name="rowId">Row identification</param>
    /// <param name="dirty">Value of the dirty flag</param>
    internal override void SetDirty(RowIdBase rowId, bool dirty)
    {
      // The dirty flag is kept per batch file and chosen by the row ID's batch.
      batchFiles[ rowId.BatchId ].SetDirty( dirty );
    }

    /// <summary>
    /// Get a reference to a base AppCommand for deleting the specified row.
    /// </summary>
    /// <param name="row">The row that might be deleted.</param>
    /// <returns>AppCommand held in AppCommandContext.RowChanging</returns>
    internal override AppCommandBase CreateDeleteRowCommand( DataRow row )
    {
      // The ID columns must hold Int16 values; unboxing any other type throws
      // InvalidCastException.
      return new CmdRemoveSample(
        this.CommandContext,
        (Int16)row[ SchemaConsts.BatchBatchID ],
        (Int16)row[ SchemaConsts.BatchSampleID ] );
    }

    /// <summary>
    /// Get a reference to a base AppCommand for setting the specified column.
    /// </summary>
    /// <param name="row">The row to be edited.</param>
    /// <param name="column">The column to be set.</param>
    /// <param name="proposedValue">The proposed column value.</param>
    /// <returns>AppCommand held in AppCommandContext.RowChanging</returns>
    internal override AppCommandBase CreateSetColumnCommand( DataRow row, DataColumn column, object proposedValue )
    {
      AppCommandBase command;

      if(row is QuantitationDataSet.BatchRow)
      {
        command = new CmdSetSampleAttribute(
          this.CommandContext,
          (Int16)row[ SchemaConsts.BatchBatchID ],
          (Int16)row[ SchemaConsts.BatchSampleID ],
          column.ColumnName,
          proposedValue );
      }
      else if(row is QuantitationDataSet.TargetCompoundRow)
      {
        command = new CmdSetTargetCompoundAttribute(
          this.CommandContext,
          (Int16)row[ SchemaConsts.TargetCompoundBatchID ],
          (Int16)row[ SchemaConsts.TargetCompoundSampleID ],
          (Int16)row[ SchemaConsts.TargetCompoundCompoundID ],
          column.ColumnName,
          proposedValue,
          false );
      }
      else
      {
        // Only batch rows and compound rows can be edited through commands.
        throw new System.InvalidOperationException();
      }
      return command;
    }

    internal override void EditableTableColumnChanged(
    object sender,
    DataColumnChangeEventArgs e )
    {
      base.EditableTableColumnChanged( sender, e );
    }

    /// <summary>
    /// This event handler is setup to fire only after a datarow has been changed.
    /// </summary>
    /// <remarks>
    /// We cannot use the 'changing' event handler for this as we have to wait until after
    /// the column has been updated before the action can be performed. We use the
    /// 'changing' event handler in all other cases so that we can prevent malformed data
    /// from entering the dataset by cancelling the change before it occurs.
    /// </remarks>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    internal override void NonEditableTableRowChanging(
    object sender,
    DataRowChangeEventArgs e )
    {
      // If it's just a data refresh, we don't want to add an undo item
      if( e.Action == DataRowAction.Change &&
          e.Row is QuantitationDataSet.TargetCompoundRow )
      {
        // Changed compound rows produce no undo item. Adds, deletes and changes to other row types
        // go to the base handler.
        return;
      }
      else
      {
        base.NonEditableTableRowChanging(sender, e);
      }
    }

    /// <summary>
    /// This event handler is setup to fire when a datacolumn is about to be changed.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    internal override void NonEditableTableColumnChanging(
      object sender,
      DataColumnChangeEventArgs e )
    {
      if( e.Row is QuantitationDataSet.TargetCompoundRow )
      {
        // Only expected and ISTD concentration edits on compound rows become commands here; every
        // other column goes to the base handler.
        if( SchemaConsts.TargetCompoundExpectedConcentration == e.Column.ColumnName ||
          SchemaConsts.TargetCompoundISTDConcentration == e.Column.ColumnName )
        {
          lock( this.LockObject )
          {
            // The command writes the same column again. With SelfChanging set around Execute, that
            // nested change lands in this empty branch instead of creating a second command.
            if( this.SelfChanging )
            {
              // Do nothing!
              // This is a utility change to the database. 
              // We don't want to record to the undo collection in this case
            }
            else if( DataRowState.Detached == e.Row.RowState )
            {
              /* This test works around the iTRAQ module setting a value in the
               * expected concentration column in an empty row following a padding
               * of a compound.
               */
            }
            else
            {
              AppCommandBase command = CreateSetColumnCommand( e.Row, e.Column, e.ProposedValue );

              try
              {
                this.SelfChanging = true;
                command.Execute();
              }
              finally
              {
                this.SelfChanging = false;
              }
            }
          }
        }
        else
        {
          base.NonEditableTableColumnChanging(sender, e);
        }
      }
      else
      {
        base.NonEditableTableColumnChanging(sender, e);
      }
    }

    /// <summary>
    /// Create and open new batch table within this dataset
    /// </summary>
    /// <param name="dataPath">Folder for data files</param> 
    /// <param name="fileName">Batch file name</param>
    /// <param name="auditTrail">Whether or not to enable audit trail</param>
    /// <returns>The database id for the opened batch</returns>
    public short NewBatchTable(string dataPath, string fileName, bool auditTrail)
    {
      if( ts.TraceVerbose )
        Trace.WriteLine( "NewBatchTable - DataPath:" + dataPath + ", FileName:" + fileName, CatVerbose );

      const bool readOnly = false;

      // If dataPath does not already end in "QuantResults", ensure that the "QuantResults"
      // directory exists under it.
      string quantResultsDir =
        Path.GetDirectoryName( dataPath ).EndsWith( BatchDataSet.QuantResultsDir ) ? 
          dataPath : Path.Combine( dataPath, BatchDataSet.QuantResultsDir );
      // The test looks at the parent of dataPath. With a trailing separator, C:\Data\QuantResults\
      // has parent C:\Data\QuantResults and is used as is, while C:\Data becomes
      // C:\Data\QuantResults.
      if (!Directory.Exists(quantResultsDir))
      {
        try
        {
          Directory.CreateDirectory(quantResultsDir);
        }
        catch (Exception e)
        {
          // CreateDirectory failures are reported with the system message appended.
          throw new ApplicationCommandException( ExceptionMessages.FailedToCreateQuantResultsDir + e.Message );
        }
      }

      // VNMR throws an exception if the batch file already exists.  This may or may not be
      // always OK so we'll throw an exception in this case.
      string batchFilePath = quantResultsDir + "\\" + fileName;
      // The clash check runs before the batch is registered, so a clash leaves batchFiles
      // unchanged.
      if( File.Exists( batchFilePath ) )
      {
        throw new ApplicationCommandException( ExceptionMessages.BatchFileAlreadyExists );
      }

      Int16 batchId;
      lock( this.LockObject )
      {
        batchId = batchFiles.Add( quantResultsDir, fileName, readOnly );
        // The audit trail flag is set under the same lock as Add.
        batchFiles[ batchId ].BatchAttributes.AuditTrail = auditTrail;
      }

      // The created event is raised outside the lock.
      CommandContext.OnBatchFileCreated( new BatchEventArgs( batchId ) );

      return batchId;
    }

    /// <summary>
    /// Returns path and name of the batch file at the specified data directory and filename
    /// </summary>
    public static string GetFullBatchFilePath( string batchDataDir, string batchFileName )
    {
      // If dataPath does not already end in "QuantResults", ensure that the "QuantResults"
      // directory exists under it.
      string quantResultsDir =
        Path.GetDirectoryName( batchDataDir ).EndsWith( BatchDataSet.QuantResultsDir ) ? 
          batchDataDir : Path.Combine( batchDataDir, BatchDataSet.QuantResultsDir );

        // This applies the same parent-folder rule as NewBatchTable but does not create the
        // directory.
        string batchFilePath = quantResultsDir + "\\" + batchFileName;

        return (batchFilePath);
    }

    /// <summary>
    /// Returns the full path of the saved batch file
    /// </summary>
    public string GetFullBatchFilePath( Int16 batchId )
    {
      string batchFilePath = null;

      BatchFile batchFile = this.BatchFiles[batchId];
      // The result is null when the lookup yields no batch file. Unlike the static overload,
      // QuantResults is always appended to DataPath.
      if( null != batchFile )
      {
        batchFilePath = Path.Combine(batchFile.DataPath, QuantResultsDir);
        batchFilePath = Path.Combine(batchFilePath, batchFile.FileName);
      }

      return( batchFilePath );
    }

    /// <summary>
    /// Read sample info from worklist files and add a row to the batch table for each
    /// </summary>
    /// <param name="sampleDirectories">List of full path and names of sample directories</param>
    /// <param name="batchId">Id of batch to add the samples</param>
    public QuantitationDataSet.BatchRow[] ImportSamplesUsingWorklistData(
      string[] sampleDirectories,
      Int16 batchId
    )
    {
      List<QuantitationDataSet.BatchRow> addedSampleRows = new List<QuantitationDataSet.BatchRow>();

      if (sampleDirectories != null && sampleDirectories.Length > 0)
      {
        // IDs are handed out consecutively from the first unused one. A directory that fails or
        // yields no row does not consume an ID.
        Int16 nextId = FindUnusedSampleID( batchId );
        List<string> errorMessages = new List<string>();

        try
        {
          foreach (string sampleDir in sampleDirectories)
          {
            try
            {
              QuantitationDataSet.BatchRow addedSampleRow = ImportSampleFromWorklist(sampleDir, batchId, nextId);
              if (addedSampleRow != null)
              {
                addedSampleRows.Add(addedSampleRow);
                nextId++;
              }
            }
            catch (Exception e)
            {
              // One bad directory does not stop the others; its message is collected.
              errorMessages.Add(e.Message);
            }
          }
        }
        finally
        {
          Trace.WriteLineIf(ts.TraceVerbose,
                            "Imported " + addedSampleRows.Count + " samples from worklist", CatVerbose);

          // Any failure turns the whole call into one exception listing every message, so the rows
          // that did import are not returned to the caller.
          if (errorMessages.Count > 0)
          {
            StringBuilder sb = new StringBuilder(ExceptionMessages.FailedToAddSamplesFromWorklist);
            sb.AppendLine();
            foreach (string e in errorMessages)
            {
              sb.AppendLine(e);
            }
            throw new ApplicationCommandException(sb.ToString());
          }
        }
      }

      // Null or empty input gives an empty array.
      return (addedSampleRows.ToArray());
    }

    private QuantitationDataSet.BatchRow ImportSampleFromWorklist(string sampleDir, Int16 batchId, Int16 sampleId)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "ImportSampleFromWorklist - sampleDir:" + sampleDir, CatVerbose);

      QuantitationDataSet.BatchRow sampleRow = null;

      string sampleName = Path.GetFileName(sampleDir);

      string sampleDirFullPath = sampleDir;

      // Relative sample paths are resolved against the batch's DataPath. The sample name is the
      // last segment of the path as given.
      if( !Path.IsPathRooted(sampleDir) )
      {
        sampleDirFullPath = Path.Combine( this.BatchFiles[batchId].DataPath, sampleDir );
      }
      if (!Directory.Exists(sampleDirFullPath))
      {
        Trace.WriteLineIf(ts.TraceError, "Sample directory not found: " + sampleDirFullPath, CatError );
        throw new ApplicationCommandException(ExceptionMessages.SampleDirectoryNotFound + sampleDirFullPath);
      }

      string worklistPath = Path.Combine(sampleDirFullPath, "AcqData/Worklist.xml");

      if (!File.Exists(worklistPath))
      {
        Trace.WriteLineIf(ts.TraceError, "Worklist not found: " + worklistPath, CatError );
        throw new ApplicationCommandException(ExceptionMessages.WorklistFileNotFound + worklistPath);
      }

      try
      {
        Worklist worklist = new Worklist( sampleName, worklistPath );

        sampleRow = worklist.LoadSampleInfo(this, batchId, sampleId);

        Trace.WriteLine("Imported sample " + sampleName + " from worklist", CatVerbose );
      }
      catch (Exception e)
      {
        Trace.WriteLineIf(ts.TraceError,
                          ExceptionMessages.FailedToImportSampleFromWorklist + " :" + e.Message, CatError);

        // The original exception is kept as the inner exception.
        throw new ApplicationCommandException(ExceptionMessages.FailedToImportSampleFromWorklist, e);
      }

      return (sampleRow);
    }

    /// <summary>
    /// Delegate for testing the background batch operations synchronously. Not used from UI.
    /// </summary>
    /// <param name="dataPath">Folder for data files</param> 
    /// <param name="fileName">Batch file name</param>
    /// <param name="readOnly">Whether or not to open in read-only mode</param>
    /// <returns>The database is for the opened batch</returns>
    private delegate short OpenBatchTableMethod(string dataPath, string fileName, bool readOnly);

    /// <summary>
    /// Open batch table within this dataset
    /// </summary>
    /// <param name="dataPath">Folder for data files</param>
    /// <param name="fileName">Batch file name</param>
    /// <param name="readOnly">Whether or not to open in read-only mode</param>
    /// <returns>The database is for the opened batch</returns>
    public short OpenBatchTable(string dataPath, string fileName, bool readOnly)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "OpenBatchTable", CatVerbose);

      short batchId;
      string quantResultsDir;
      lock( this.LockObject )
      {
        // QuantResults is always appended here, without the parent-folder test used by
        // NewBatchTable.
        quantResultsDir = Path.Combine( dataPath, BatchDataSet.QuantResultsDir );

        batchId = batchFiles.Add(
          quantResultsDir,
          fileName,
          readOnly);

        // Opening is raised inside the lock, after the batch is registered and before Load.
        CommandContext.OnBatchFileOpening( new BatchEventArgs( batchId ) );

        try
        {
          batchFiles[ batchId ].Load(this);
        }
        catch( Exception e )
        {
          Trace.WriteLineIf(ts.TraceError, e, CatError);
          // A failed load unregisters the batch, so no half-loaded entry stays in batchFiles.
          batchFiles.Remove( batchId );
          throw new ApplicationCommandException(
            ExceptionMessages.FailedToOpenBatchFile + " " + e.Message  );
        }
      }

      // Opened is raised only after a successful load, outside the lock.
      CommandContext.OnBatchFileOpened( new BatchEventArgs( batchId ) );

      return batchId;
    }

    /// <summary>
    /// Delegate for testing the background batch operations synchronously. Not used from UI.
    /// </summary>
    /// <param name="batchId">The database id for the batch to save</param> 
    private delegate void BatchTableMethod(short batchId);


    /// <summary>
    /// Save batch table within this dataset
    /// </summary>
    /// <param name="batchId">The database id for the batch to save</param> 
    public void SaveBatchTable( short batchId )
    {
      Trace.WriteLineIf(ts.TraceVerbose, "SaveBatchTable", CatVerbose);

      lock( this.LockObject )
      {
        if( !batchFiles.Contains( batchId ) )
        {
          throw new ApplicationCommandException( ExceptionMessages.BatchNotFound );
        }

        BatchFile batchFile = batchFiles[ batchId ];
        batchFile.Save( this, batchId );
      }

      // Saved is raised outside the lock, as Opened is: its handlers run on the window thread,
      // which takes the lock to read the batch files.
      CommandContext.OnBatchFileSaved( new BatchEventArgs( batchId ) );
    }

    /// <summary>
    /// Delegate for testing the background batch operations synchronously. Not used from UI.
    /// </summary>
    /// <param name="batchId">The database id for the batch to save</param> 
    /// <param name="dataPath">Folder for data files</param> 
    /// <param name="fileName">Batch file name</param>
    private delegate void SaveBatchAsMethod(short batchId, string dataPath, string fileName );

    /// <summary>
    /// Save batch table within this dataset using new file name
    /// </summary>
    /// <param name="batchId">The database id for the batch to save</param> 
    /// <param name="dataPath">Folder for data files</param> 
    /// <param name="fileName">Batch file name</param>
    public void SaveBatchTableAs(short batchId, string dataPath, string fileName )
    {
      Trace.WriteLineIf(ts.TraceVerbose, "SaveBatchTableAs", CatVerbose);

      lock( this.LockObject )
      {
        if( !this.BatchFiles.Contains( batchId ) )
        {
          throw new ApplicationCommandException( ExceptionMessages.BatchNotFound );
        }

        BatchFile batchFile = this.BatchFiles[ batchId ];
        // QuantResults is appended to dataPath unconditionally.
        string quantResultsDir = Path.Combine( dataPath, BatchDataSet.QuantResultsDir );
        batchFile.SaveAs( this, batchId, quantResultsDir, fileName );
      }

      CommandContext.OnBatchFileSaved( new BatchEventArgs( batchId ) );
    }


    /// <summary>
    /// Delegate for testing the background batch operations synchronously. Not used from UI.
    /// </summary>
    private delegate void CloseAllTablesMethod();

    /// <summary>
    /// Close all open batch table(s) within this dataset
    /// </summary>
    public void CloseAllTables()
    {
      Trace.WriteLineIf(ts.TraceVerbose, "CloseAllTables", CatVerbose);

      // The event ID -1 stands for every open batch.
      BatchEventArgs args = new BatchEventArgs(-1);
      this.CommandContext.OnBatchFileClosing( args );

      lock( this.LockObject )
      {
        /* Clear the affected data tables in the correct order. This is achieved by 
         * removing the higher level tables first so that the dataset constraints are
         * not violated.
         */
        try
        {
          this.SelfChanging = true;

          // Clear empties every table of the dataset before the batch file list is cleared.
          // SelfChanging keeps these removals out of undo.
          Clear();
          this.BatchFiles.Clear();
        }
        finally
        {
          this.SelfChanging = false;
        }
      }

      this.CommandContext.OnBatchFileClosed( args );
    }

    /// <summary>
    /// Close specified batch table
    /// </summary>
    /// <param name="batchId">Batch identification</param>
    public void CloseBatchTable(Int16 batchId)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "CloseBatchTable", CatVerbose);

      BatchEventArgs args = new BatchEventArgs(batchId);
      this.CommandContext.OnBatchFileClosing( args );

      lock( this.LockObject )
      {
        /* Clear the affected data tables in the correct order. This is achieved by 
         * removing the higher level tables first so that the dataset constraints are
         * not violated.
         */
        try
        {
          this.SelfChanging = true;

          // The check sits inside the try, so SelfChanging is reset when it throws.
          if( !batchFiles.Contains( batchId ) )
          {
            throw new ApplicationCommandException( ExceptionMessages.BatchNotFound );
          }

          // The batch table can only use the Select() method for the row selection. 
          // Indexers are not suported. 
          DataRow[] existingRows = this.Batch.Select( SchemaConsts.BatchBatchID + "=" + batchId );
          foreach( DataRow row in existingRows )
          {
            QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)row;

            // Remove cascades to the other tables.
            this.Batch.RemoveBatchRow( batchRow );
          }

          // The batch's rows are removed before its batch file entry.
          this.BatchFiles.Remove( batchId );
        }
        finally
        {
          this.SelfChanging = false;
        }
      }

      this.CommandContext.OnBatchFileClosed( args );
    }

    /// <summary>
    /// Clear all quant results from batch table(s) 
    /// </summary>
    /// <param name="batchId">Batch identification</param>
    /// <remarks>
    /// This operation does not create undo commands in the undo/redo stack. If data is
    /// rejected in the batch, a reload of the batch from disk is required to restore
    /// the changes.
    /// </remarks>
    public void ClearResults( Int16 batchId )
    {
      Trace.WriteLineIf(ts.TraceVerbose, "ClearResults", CatVerbose);

      // Accept the current set of changes so that we can reset back to it later.
      this.AcceptChanges();
      
      // The AcceptChanges just above means RejectChanges in the catch restores the data as it
      // stood on entry.
      try
      {
        // Undo and redo are OFF for the duration of this operation.
        this.SelfChanging = true;

        // Disable constraint checking so that we can delete the child rows explicitly.
        // If this were left enabled, it would block the removal of rows from the tables 
        // that have foreign key links because the cascade option would not be set for the
        // safer parents.
        this.EnforceConstraints = false;

        //------------------------------------------------------------------------------
        // Remove peaks and peak qualifiers entirely from the batch.

        // Peak
        foreach( DataRow peakRow in Peak.Select( SchemaConsts.PeakBatchID + "=" + batchId ) )
        {
          // Delete only marks the rows; the AcceptChanges below removes them for good.
          peakRow.Delete();
        }

        // PeakQualifier
        foreach( DataRow peakQualifierRow in PeakQualifier.Select( SchemaConsts.PeakQualifierBatchID + "=" + batchId ) )
        {
          peakQualifierRow.Delete();
        }
        //------------------------------------------------------------------------------

        //------------------------------------------------------------------------------
        // Reset selected results.
        
        // TargetCompound
        foreach( DataRow compoundRow in TargetCompound.Select( SchemaConsts.TargetCompoundBatchID + "=" + batchId ) )
        {
          // No compound may keep pointing at a deleted peak, so the primary hit is cleared.
          compoundRow[ SchemaConsts.TargetCompoundPrimaryHitPeakID ] = System.DBNull.Value;
        }
        //------------------------------------------------------------------------------

        // Accept the changes.
        this.AcceptChanges();

        // Update the state of the batch.
        this.BatchFiles[ batchId ].SetBatchState( BatchState.ResultsNotProcessed );
      }
      catch( Exception )
      {
        // Reset back to the last set of accepted changes.
        this.RejectChanges();
        throw;
      }
      finally
      {
        // Turning constraints back on validates every row and throws ConstraintException on a
        // violation.
        this.EnforceConstraints = true;
        this.SelfChanging = false;
      }
      
      // Reached only when no exception escaped.
      this.AcceptChanges();
    }

    /// <summary>
    /// Merges analysis results into the batch: their rows, keyed as rows of this batch, update
    /// the rows with the same keys and add the others. This is not recorded for undo.
    /// </summary>
    /// <param name="results">Results of an analysis of the batch</param>
    /// <param name="batchId">Batch identification</param>
    public void MergeResults( QuantitationDataSet results, Int16 batchId )
    {
      lock( this.LockObject )
      {
        if( !batchFiles.Contains( batchId ) )
        {
          throw new ApplicationCommandException( ExceptionMessages.BatchNotFound );
        }
        QuantitationDataSet copy = (QuantitationDataSet)results.Copy();
        copy.EnforceConstraints = false;
        foreach( DataTable table in copy.Tables )
        {
          foreach( DataRow row in table.Select() )
          {
            row[ SchemaConsts.BatchBatchID ] = batchId;
          }
        }
        try
        {
          this.SelfChanging = true;
          this.Merge( copy, false, MissingSchemaAction.Ignore );
        }
        finally
        {
          this.SelfChanging = false;
        }
        batchFiles[ batchId ].SetDirty( true );
      }
    }

    /// <summary>
    /// Delegate for testing the background batch operations synchronously. Not used from UI.
    /// </summary>
    /// <param name="batchId">The database id for the batch being quantified</param> 
    /// <param name="sampleId">The id for the sample being quantified from the batch</param>
    private delegate void ApplyMethodToSampleMethod(Int16 batchId, Int16 sampleId);

    /// <summary>
    /// Apply to all samples
    /// </summary>
    /// <param name="context">AppCommandContext</param>
    /// <param name="batchId">The database id for the batch</param>
    public void ApplyMethodToAllSamples( AppCommandContext context, Int16 batchId )
    {
      DataRow[] rows = this.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId);

      List<SampleRowId> sampleIdentifiers = new List<SampleRowId>();
      foreach( DataRow row in rows )
      {
        QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)row;
        sampleIdentifiers.Add( new SampleRowId(batchRow.BatchID, batchRow.SampleID ) );
      }

      // Show summary/listing of expected concentrations. It can change when applying various methods.
      this.CommandContext.MethodDataSet.UpdateAllQualifierLimits();

      ApplyMethodEventArgs args = new ApplyMethodEventArgs(
        context.MethodDataSet, 
        sampleIdentifiers );
      // ApplyMethodStarted carries every sample ID of the batch, gathered before any sample is
      // processed.
      context.OnApplyMethodStarted(args);

      try
      {
        // Use a relaxed update mechanism here to allow for intermediate conditions to be ignored
        // when writing algorithm results in the dataset.
        this.EnforceConstraints = false;

        foreach( DataRow row in this.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId) )
        {
          QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)row;

          // Thread.Sleep(0) gives up the rest of the time slice to other ready threads between
          // samples.
          System.Threading.Thread.Sleep(0);

          ApplyMethodToSampleImpl(batchId, batchRow.SampleID);

          System.Threading.Thread.Sleep(0);

          // One event is raised per finished sample while the run is still in progress.
          context.OnMethodAppliedToSample(
            new ApplyMethodEventArgs(
            context.MethodDataSet,
            new SampleRowId[] { new SampleRowId(batchRow.BatchID, batchRow.SampleID) } ));
        }

        // Reset the dirty state of the method tables.
        this.CommandContext.MethodDataSet.SetDirty(null, false);
      }
      finally
      {
        // This runs even when a sample fails. Constraints are turned back on, the time stamp and
        // method origin are recorded, and ApplyMethodEnded is raised.
        this.EnforceConstraints = true;

        BatchFile file = this.BatchFiles[batchId];
        file.BatchAttributes.DAMethodLastAppliedTimeStamp = DateTime.Now;
        file.BatchAttributes.DAMethodPathFileNameOrigin =
          this.CommandContext.MethodDataSet.BatchAttributes.DAMethodPathFileNameOrigin;

        context.OnApplyMethodEnded(args);
      }
    }

    /// <summary>
    /// Apply algorithms to specific sample.
    /// </summary>
    /// <param name="batchId">The database id for the batch containing the sample</param> 
    /// <param name="sampleId">The id for the sample being updated by the algorithms</param>
    public void ApplyMethodToSample(Int16 batchId, Int16 sampleId)
    {
      // Use a relaxed update mechanism here to allow for intermediate conditions to be ignored
      // when writing algorithm results in the dataset.
      this.EnforceConstraints = false;
      try
      {
        // Show summary/listing of expected concentrations. It can change when applying various methods.
        this.CommandContext.MethodDataSet.UpdateAllQualifierLimits();

        // No start, per-sample or end events are raised on this path.
        ApplyMethodToSampleImpl(batchId, sampleId);
      }
      finally
      {
        this.EnforceConstraints = true;
      }
    }

    /// <summary>
    /// Apply algorithms to specific sample.
    /// </summary>
    /// <param name="batchId">The database id for the batch being quantified</param> 
    /// <param name="sampleId">The id for the sample being quantified from the batch</param>
    /// <remarks>
    /// This is the main method called from the AppCommand interface when the algorithms are asked
    /// to perform quantification on the specified sample within the opened batch. 
    /// 
    /// Responsibilities: 
    /// 
    /// 1) Set a local copy of method data on which to operate.
    /// 2) Update the manual integrated peaks in the batch table.
    /// 3) Clear out the existing compound and qualifier rows from the batch table
    /// 4) Set the row changing event handler. This ensures that the call to the Merge
    ///    method on the table does not fail because of a null foreign key value in the
    ///    merged table. This resulting row insertion has to have the foreign key set to
    ///    the valid identifier value as follows:
    ///      row[ SchemaConsts.TargetCompoundBatchID ] = batchId;
    ///      row[ SchemaConsts.TargetCompoundSampleID ] = sampleId;
    /// 5) We clear the quant message in the batch and compound rows following the use
    ///    of the results.
    /// 
    /// Second copies of the Calibration, Target and TargetQualifier tables are taken from 
    /// the MethodDataSet object associated with the AppCommandContext before being merged into
    /// the existing batch data.
    /// 
    /// We require row changed event handlers set for each of the tables being merged
    /// because the child tables depend upon the batch identification keys being set in the
    /// parent row (TargetCompound). Calibration and TargetQualifier are children of the 
    /// TargetCompound table and so will need to have the appropriate key values set in
    /// the new rows being inserted.
    /// 
    /// Note: if enforceconstraints is false before calling this method, it will still 
    /// be false following this method call.
    /// </remarks>
    private void ApplyMethodToSampleImpl(Int16 batchId, Int16 sampleId)
    {
      lock( this.LockObject )
      {
        // All work, including the rollback, runs while holding the shared lock.
        try
        {
          if( !batchFiles.Contains( batchId ) )
          {
            throw new ApplicationCommandException( ExceptionMessages.BatchNotFound );
          }

          MethodDataSet methodDataSet = this.CommandContext.MethodDataSet;
          if ( null == methodDataSet )
          {
            throw new ApplicationCommandException(ExceptionMessages.MethodDataNotFound);
          }

          // Reset the tracking state of the method data.
          methodDataSet.AcceptChanges();
          // Committing pending changes first means the RejectChanges in the catch rolls back only
          // this sample's work.
          this.AcceptChanges();

          SampleRowId sampleIdentifiers = new SampleRowId( batchId, sampleId );
          this.SetDirty( sampleIdentifiers, true );

          // Get the sample that we're quantifying
          QuantitationDataSet.BatchRow sampleRow = this.Batch.FindByBatchIDSampleID(batchId, sampleId);
          // This must run before RemoveChildRows, which removes the peaks being preserved.
          QuantitationDataSet tempBatchSet = SaveManualIntegrationResults(sampleRow, 
                                                methodDataSet);

          // Delete all rows that are not controlled by the background operation. This
          // deletion is performed using the ToBeDeleted status to ensure that multi
          // block merge operations do not lose data.
          this.RemoveChildRows( sampleIdentifiers );

          // Create a temporary event handler delegate that ensures that the foreign keys
          // are set to the correct values for this particular data within the dataset.
          DataRowChangeEventHandler changeHandler  = delegate(object sender, DataRowChangeEventArgs e) 
          {
            // Merged rows arrive with the method's keys; on Add they are rewritten to this batch
            // and sample. The TargetCompound column names are also written into Calibration and
            // TargetQualifier rows, so those tables must carry columns with the same names.
            if( DataRowAction.Add == e.Action )
            {
              e.Row[ SchemaConsts.TargetCompoundBatchID ] = batchId;
              e.Row[ SchemaConsts.TargetCompoundSampleID ] = sampleId;
            }
          };

          // With SelfChanging set, the column-change handlers record no undo items for the merge
          // and clean-up writes.
          this.SelfChanging = true;
          try
          {
            // The handlers are attached before Merge so that every row Merge adds gets rekeyed.
            // TargetCompound merges first because Calibration and TargetQualifier rows are its
            // children.
            this.TargetCompound.RowChanged += changeHandler;
            this.Calibration.RowChanged += changeHandler;
            this.TargetQualifier.RowChanged += changeHandler;

            this.TargetCompound.Merge(methodDataSet.TargetCompound, true );
            this.Calibration.Merge(methodDataSet.Calibration, true );
            this.TargetQualifier.Merge(methodDataSet.TargetQualifier, true );

            // Copy the peak data for any manulIntegrated peaks from the temp set to
            // the batch table.
            if (null != tempBatchSet)
            {
              // Restored peaks are added after the merge, once their compound and qualifier rows
              // exist again.
              foreach (QuantitationDataSet.PeakRow sourcePeakRow in tempBatchSet.Peak.Rows)
              {
                QuantitationDataSet.PeakRow peakRow = this.Peak.NewPeakRow();
                foreach (DataColumn column in this.Peak.Columns)
                {
                  peakRow[column.ColumnName] = sourcePeakRow[column.ColumnName];
                }
                this.Peak.AddPeakRow(peakRow);
              }

              foreach (QuantitationDataSet.PeakQualifierRow sourcePeakQualifierRow in tempBatchSet.PeakQualifier.Rows)
              {
                QuantitationDataSet.PeakQualifierRow peakQualifierRow = this.PeakQualifier.NewPeakQualifierRow();
                foreach (DataColumn column in this.PeakQualifier.Columns)
                {
                  peakQualifierRow[column.ColumnName] = sourcePeakQualifierRow[column.ColumnName];
                }
                this.PeakQualifier.AddPeakQualifierRow(peakQualifierRow);
              }
            }

            // Overwrite levelname and level concentration if required
            if( !sampleRow.IsSampleTypeNull() &&
              Enums.IsCalibrationOrQCOrCCSample( sampleRow.SampleType ) )
            {
              // Calibration, QC and CC samples take the expected concentration from the first
              // calibration row whose level name matches the sample's. With no match, the merged
              // value stays. All other sample types have the expected concentration cleared.
              string levelName = sampleRow.IsLevelNameNull() ? null : sampleRow.LevelName;

              foreach( QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetTargetCompoundRows() )
              {
                foreach( QuantitationDataSet.CalibrationRow calibRow in compoundRow.GetCalibrationRows() )
                {
                  if( calibRow.LevelName == levelName )
                  {
                    compoundRow.ExpectedConcentration = calibRow.LevelConcentration;
                    break;
                  }
                }
              }
            }
            else
            {
              foreach( QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetTargetCompoundRows() )
              {
                compoundRow[ "ExpectedConcentration" ] = DBNull.Value;
              }
            }

            // Now overwrite the batch attributes in the local batch file cache as the algorithms 
            // may have updated it due to the CalTable overwrite 
            this.BatchFiles[ batchId ].SetBatchAttributes(
              methodDataSet.BatchAttributes, true );

            // This Implementation only CLEARS items in the existing data set. It does not change the quant message
            // for the current execution
            sampleRow.QuantitationMessage = null;
            foreach( QuantitationDataSet.TargetCompoundRow targetCompoundRow in sampleRow.GetTargetCompoundRows() )
            {
              ClearResultsInCompoundRow( targetCompoundRow );

              targetCompoundRow.QuantitationMessage = null;
              foreach( QuantitationDataSet.TargetQualifierRow targetQualifierRow in targetCompoundRow.GetTargetQualifierRows() )
              {
                targetQualifierRow.QuantitationMessage = null;
              }
            }
          }
          finally
          {
            // Detaching in finally keeps later inserts into these tables from being rekeyed to
            // this sample.
            this.TargetCompound.RowChanged -= changeHandler;
            this.Calibration.RowChanged -= changeHandler;
            this.TargetQualifier.RowChanged -= changeHandler;
          }
        }
        catch (Exception e)
        {
          Trace.WriteLineIf(ts.TraceError, e, CatError);
          // Reverts to the state committed at the start of this call, then passes the exception
          // on.
          this.RejectChanges();

          // Report the error to the UI.
          throw;
        }
        finally
        {
          // Restore the row changed event processing.
          this.SelfChanging = false;
        }
      }
    }

    /// <summary>
    /// Copies manually integrated peaks that stay valid under the method into a separate dataset.
    /// This lets them survive RemoveChildRows and be added back after the merge. The result is null
    /// when no peak qualifies. An exception is swallowed, and the result is then whatever was
    /// gathered so far, which is null unless copying had begun.
    /// </summary>
    private QuantitationDataSet SaveManualIntegrationResults(QuantitationDataSet.BatchRow sampleRow, 
                                                             MethodDataSet methodDataSet)
    {
      QuantitationDataSet tempSet = null;

      List<QuantitationDataSet.PeakRow> peaksToPreserve = new List<QuantitationDataSet.PeakRow>();
      List<QuantitationDataSet.PeakQualifierRow> peakQualifiersToPreserve = new List<QuantitationDataSet.PeakQualifierRow>();
      try
      {
        foreach (QuantitationDataSet.TargetCompoundRow batchCompoundRow in sampleRow.GetTargetCompoundRows())
        {
          // Method compound rows are stored under batch -1 and sample -1, so only the compound ID
          // is matched. A compound missing from the method keeps none of its peaks.
          QuantitationDataSet.TargetCompoundRow methodCompoundRow =
            methodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, batchCompoundRow.CompoundID);
          if (null != methodCompoundRow)
          {
            // Save manual integration peak for the target
            if (this.KeepTargetPeak(batchCompoundRow, methodCompoundRow))
            {
              QuantitationDataSet.PeakRow sourcePeak =
                this.FindPrimaryPeak(batchCompoundRow);
              if (null != sourcePeak)
              {
                peaksToPreserve.Add(sourcePeak);
              }
            }

            // Save manual integration peaks for the qualifiers
            foreach (QuantitationDataSet.TargetQualifierRow batchQualifierRow in batchCompoundRow.GetTargetQualifierRows())
            {
              QuantitationDataSet.TargetQualifierRow methodQualifierRow =
                methodDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(-1, -1, batchQualifierRow.CompoundID, batchQualifierRow.QualifierID);
              if (null != methodQualifierRow)
              {
                if (this.KeepQualifierPeak(batchQualifierRow, methodQualifierRow))
                {
                  QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = batchQualifierRow.GetPeakQualifierRows();
                  if (peakQualifierRows.Length > 0)
                  {
                    QuantitationDataSet.PeakQualifierRow sourcePeakQualifier = peakQualifierRows[0];
                    peakQualifiersToPreserve.Add(sourcePeakQualifier);
                    // The qualifier's parent peak row is kept along with it.
                    peaksToPreserve.Add(sourcePeakQualifier.PeakRowParent);
                  }
                }
              }
            }
          }
        }

        if (peaksToPreserve.Count > 0)
        {
          // Create a new dataset for the temp peak data
          tempSet = new QuantitationDataSet();
          // The temp set holds peak rows without the compound and qualifier rows they belong to,
          // so constraint checks stay off to let those rows in.
          tempSet.EnforceConstraints = false;

          // Copy the peaks rows to preserve
          foreach (QuantitationDataSet.PeakRow batchPeakRow in peaksToPreserve)
          {
            QuantitationDataSet.PeakRow tempPeakRow = tempSet.Peak.NewPeakRow();
            foreach (DataColumn column in tempSet.Peak.Columns)
            {
              tempPeakRow[column.ColumnName] = batchPeakRow[column.ColumnName];
            }
            // Now add the row to the temp table
            tempSet.Peak.AddPeakRow(tempPeakRow);
          }

          // Copy the peak qualifier rows to preserve
          foreach (QuantitationDataSet.PeakQualifierRow batchPeakQualifierRow in peakQualifiersToPreserve)
          {
            QuantitationDataSet.PeakQualifierRow tempPeakQualifierRow = tempSet.PeakQualifier.NewPeakQualifierRow();
            foreach (DataColumn column in tempSet.PeakQualifier.Columns)
            {
              tempPeakQualifierRow[column.ColumnName] = batchPeakQualifierRow[column.ColumnName];
            }
            // Now add the row to the temp table
            tempSet.PeakQualifier.AddPeakQualifierRow(tempPeakQualifierRow);
          }
        }
      }
      catch (Exception)
      {
        // this is just a quality of life optimization to avoid unnecessary re-integration
        // if the assumptions about the data are invalid, then it just means that we
        // are forced into a full reprocessing steo
      }

      return tempSet;
    }

    private bool KeepTargetPeak(QuantitationDataSet.TargetCompoundRow batchCompoundRow,
      QuantitationDataSet.TargetCompoundRow methodCompoundRow)
    {
      QuantitationDataSet.PeakRow peakRow =
        this.FindPrimaryPeak(batchCompoundRow);

      // A target peak is kept only if it was manually integrated, has the same signal and scan
      // type, lies in the retention window and, for MS, has the same m/z settings.
      bool keepPeak = ((null != peakRow) && peakRow.ManuallyIntegrated);
      if (keepPeak)
      {
        keepPeak = SameSignalAndScanType(batchCompoundRow, methodCompoundRow) &&
                   PeakRTInExtractionWindow(batchCompoundRow, methodCompoundRow);
      }
      if (keepPeak && ("MS" == batchCompoundRow.SignalType))
      {
        // Selected m/z matches when both values are null or both values are equal.
        keepPeak = (
        (batchCompoundRow.MZ == methodCompoundRow.MZ) &&
        (batchCompoundRow.MZExtractionWindowFilterLeft == methodCompoundRow.MZExtractionWindowFilterLeft) &&
        (batchCompoundRow.MZExtractionWindowFilterRight == methodCompoundRow.MZExtractionWindowFilterRight) &&
        (batchCompoundRow.MZExtractionWindowUnits == methodCompoundRow.MZExtractionWindowUnits) &&
        ((batchCompoundRow.IsSelectedMZNull() == methodCompoundRow.IsSelectedMZNull() &&
          batchCompoundRow.IsSelectedMZNull()) ||
        (batchCompoundRow.SelectedMZ == methodCompoundRow.SelectedMZ)));
      }


      return keepPeak;
    }

    private bool KeepQualifierPeak(QuantitationDataSet.TargetQualifierRow batchQualifierRow,
      QuantitationDataSet.TargetQualifierRow methodQualifierRow)
    {
      bool keepPeak = false;
      QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = batchQualifierRow.GetPeakQualifierRows();
      if (peakQualifierRows.Length > 0)
      {
        // Only the first peak qualifier row is looked at.
        QuantitationDataSet.PeakQualifierRow peakQualifierRow = peakQualifierRows[0];
        if (peakQualifierRow.ManuallyIntegrated)
        {
          QuantitationDataSet.TargetCompoundRow batchCompoundRow =
            batchQualifierRow.TargetCompoundRowParent;
          QuantitationDataSet.TargetCompoundRow methodCompoundRow =
            methodQualifierRow.TargetCompoundRowParent;

          // Signal and scan type come from the parent compounds. Qualifier peaks get no retention
          // window check.
          keepPeak = SameSignalAndScanType(batchCompoundRow, methodCompoundRow);
          if (keepPeak && ("MS" == batchCompoundRow.SignalType))
          {
            keepPeak = (
            (batchQualifierRow.MZ == methodQualifierRow.MZ) &&
            (batchQualifierRow.MZExtractionWindowFilterLeft == methodQualifierRow.MZExtractionWindowFilterLeft) &&
            (batchQualifierRow.MZExtractionWindowFilterRight == methodQualifierRow.MZExtractionWindowFilterRight) &&
            (batchQualifierRow.MZExtractionWindowUnits == methodQualifierRow.MZExtractionWindowUnits) &&
            ((batchQualifierRow.IsSelectedMZNull() == methodQualifierRow.IsSelectedMZNull() &&
              batchQualifierRow.IsSelectedMZNull()) ||
            (batchQualifierRow.SelectedMZ == methodQualifierRow.SelectedMZ)));
          }
        }
      }

      return keepPeak;
    }

    private bool SameSignalAndScanType(QuantitationDataSet.TargetCompoundRow batchCompoundRow,
      QuantitationDataSet.TargetCompoundRow methodCompoundRow)
    {
      bool sameSignalAndScanType = false;
      // MS signals compare scan type only. Other signals compare signal name and instance, each
      // matching when both are null or the values are equal.
      if ("MS" == batchCompoundRow.SignalType)
      {
        sameSignalAndScanType = (batchCompoundRow.ScanType == methodCompoundRow.ScanType);
      }
      else
      {
        sameSignalAndScanType = (
                    ((batchCompoundRow.IsSignalNameNull() == methodCompoundRow.IsSignalNameNull()) &&
                      batchCompoundRow.IsSignalNameNull()) ||
                    (batchCompoundRow.SignalName == methodCompoundRow.SignalName))
                    &&
                    ((batchCompoundRow.IsSignalInstanceNull() == methodCompoundRow.IsSignalInstanceNull()) &&
                      batchCompoundRow.IsSignalInstanceNull() ||
                    (batchCompoundRow.SignalInstance == methodCompoundRow.SignalInstance));
      }

      return sameSignalAndScanType;
    }

    /// <summary>
    /// Checks if the peak retention time is within the extraction window
    /// </summary>
    /// <param name="batchCompoundRow"></param>
    /// <param name="methodCompoundRow"></param>
    /// <returns></returns>
    private bool PeakRTInExtractionWindow(QuantitationDataSet.TargetCompoundRow batchCompoundRow,
                                          QuantitationDataSet.TargetCompoundRow methodCompoundRow)
    {
      bool inWindow = true; 

      // When the batch compound has no retention time, the window test is skipped and the peak
      // counts as inside the window.
      if (!batchCompoundRow.IsRetentionTimeNull())
      {
        /* Work out the absolute retention time delta to use for the window determination */
        double peakRT = methodCompoundRow.RetentionTime;
        double leftWindowOffsetAbs;
        double rightWindowOffsetAbs;
        // The window is centred on the method's retention time, not on the batch peak's. Only the
        // exact Absolute string selects absolute deltas; any other units value is treated as
        // percent.
        if (methodCompoundRow.RetentionTimeDeltaUnits == RTRecognitionWindowUnits.Minutes.ToString())
        {
          leftWindowOffsetAbs = methodCompoundRow.LeftRetentionTimeDelta;
          rightWindowOffsetAbs = methodCompoundRow.RightRetentionTimeDelta;
        }
        else
        {
          // In percentage mode the deltas are percent of the method retention time. Example:
          // method RT 6.0 with left 5 and right 10 gives offsets 0.3 and 0.6, so the window runs
          // from 5.7 to 6.6. A batch peak at 6.5 is kept; one at 6.7 is not.
          double tenthOfPercent = peakRT / 100;
          leftWindowOffsetAbs = methodCompoundRow.LeftRetentionTimeDelta * tenthOfPercent;
          rightWindowOffsetAbs = methodCompoundRow.RightRetentionTimeDelta * tenthOfPercent;
        }

        /* Determine the RT offset limit values that define the retention time window */
        double leftRTOffsetLimit = peakRT - leftWindowOffsetAbs;
        double rightRTOffsetLimit = peakRT + rightWindowOffsetAbs;

        /* Compare the peak RT against the limits */
        inWindow = ((batchCompoundRow.RetentionTime >= leftRTOffsetLimit) &&
                    (batchCompoundRow.RetentionTime <= rightRTOffsetLimit));
      }

      return (inWindow);
    }

    /// <summary>
    /// Clears results in the compound row fields that are cleared by the API algorithms
    /// </summary>
    /// <param name="compoundRow"></param>
    private static void ClearResultsInCompoundRow(QuantitationDataSet.TargetCompoundRow compoundRow)
    {
      // Numeric result columns are cleared by name with DBNull; the text fields are cleared
      // through their properties.
      compoundRow[ "AverageRelativeRetentionTime" ] = DBNull.Value;
      compoundRow[ "AverageResponseFactor" ] = DBNull.Value;

      compoundRow.CurveFitFormula = null;
      compoundRow[ "CurveFitLimitLow" ] = DBNull.Value;
      compoundRow[ "CurveFitLimitHigh" ] = DBNull.Value;
      compoundRow[ "CurveFitR2" ] = DBNull.Value;
      compoundRow.CurveFitStatus = null;

      compoundRow.OutlierAverageResponseFactor = null;
      compoundRow.OutlierMinimumCurveFitR2 = null;
      compoundRow.OutlierRelativeResponseFactor = null;
      compoundRow.OutlierResponseCheckBelowLimit = null;
      compoundRow.OutlierResponseFactor = null;
    }
    #endregion methods

    /// <summary>
    /// Gets method sample
    /// </summary>
    /// <param name="batchId">Batch identification</param>
    /// <remarks>
    /// This method returns the first sample with type level sample or qc sample. If neither exist, the best
    /// available sample is returned.
    /// </remarks>
    /// <returns>batch row representing the method sample</returns>
    public QuantitationDataSet.BatchRow GetMethodSample(Int16 batchId)
    {
      QuantitationDataSet.BatchRow oBestSample = null;

      // In ZenveDex, a sample is defined as the applied method sample if it is the only level in its level group or, 
      // if there are multiple levels in the group, if it is the highest level sample. 
      QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])this.Batch.Select("BatchID=" + batchId +
                                                                                              " AND (SampleType='Calibration' OR SampleType='QC')");
      // Falls back from Calibration and QC rows to Sample rows, and then to every row of the
      // batch, but only when the earlier set is empty.
      if (rows.Length == 0)
        rows = (QuantitationDataSet.BatchRow[])this.Batch.Select("BatchID=" + batchId +
                                                                 " AND SampleType='Sample'");
      if (rows.Length == 0)
        rows = (QuantitationDataSet.BatchRow[])this.Batch.Select("BatchID=" + batchId);

      bool bFound = false;
      // find the first sample of the sort that has a non empty method associated
      for (int i = rows.Length - 1; (i >= 0) && !bFound; --i)
      {
        // Scanning from the end returns the last row in Select order that has target compound
        // rows, or null if none has any. A fallback set whose rows all lack compounds is not
        // widened again.
        QuantitationDataSet.BatchRow oCurSample = rows[i];
        if (oCurSample.GetTargetCompoundRows().Length > 0)
        {
          oBestSample = oCurSample;
          bFound = true;
        }
      }
      return oBestSample;
    }

    /// <summary>
    /// Add rows sorted by acquistion date
    /// </summary>
    /// <remarks>
    /// SampleID is calculated for added rows. Sample rows must be sorted before saving by SampleID
    /// to satisfy 'NotSorted' additional protection.
    /// </remarks>
    /// <param name="addedSampleRows">Added sample rows</param>
    public void AddSamplesSortByAcqDate(QuantitationDataSet.BatchRow[] addedSampleRows)
    {
      try
      {
        List<QuantitationDataSet.BatchRow> addedSamplesList = new List<QuantitationDataSet.BatchRow>(addedSampleRows);

        // Current number of rows plus added rows
        int nSamples = this.Batch.Rows.Count + addedSamplesList.Count;

        // List of samples
        List<QuantitationDataSet.BatchRow> sampleList = new List<QuantitationDataSet.BatchRow>(nSamples);

        // Add existing data rows
        QuantitationDataSet.BatchRow[] existingSampleRows = (QuantitationDataSet.BatchRow[])this.Batch.Select();
        // Select() with no filter returns the rows of every open batch, so all of them are
        // renumbered together with the added rows.
        sampleList.AddRange(existingSampleRows);

        // Add added rows
        sampleList.AddRange(addedSampleRows);

        // 0x4000 - 1 is 16383. Keeping nSamples below it leaves the temporary IDs, which start at
        // nSamples, about as many values again before Int16.MaxValue; for example 16382 samples
        // can use 16382 to 32766.
        Int16 maxSamples = 0x4000 - 1;
        if (nSamples >= maxSamples)
        {
          throw new ApplicationCommandException(
            string.Format(
            ExceptionMessages.TooManySamples,
            nSamples,
            maxSamples));
        }

        // Sort by acquisition/injection date. The time part was used at some point in
        // the development phase so it is retained here for future optimization reasons.
        // Null acq. dates are bundled into a list and added to the start of the list
        // so that they are the first rows to be stored in the dataset.

        // Collect SampleID values
        List<Int16> sampleIDs = new List<Int16>(sampleList.Count);
        foreach (QuantitationDataSet.BatchRow sampleRow in sampleList)
        {
          sampleIDs.Add(sampleRow.SampleID);
        }

        // Resolve potential sample ID conflicts
        foreach (QuantitationDataSet.BatchRow addedRow in sampleList) 
        {
          // Create new SampleID if not provided
          for (Int16 nNewID = (Int16)nSamples; nNewID < Int16.MaxValue; nNewID++)
          {
            // Every row, existing or added, moves to the lowest unused ID at or above nSamples.
            // Example: existing IDs 0, 1, 2 and added IDs 3, 4 give nSamples 5, and the rows
            // become 5, 6, 7, 8, 9. Once no row holds an ID in 0..nSamples-1, the renumbering
            // below can hand out those IDs without hitting one still in use. List.Remove drops
            // only the first match, so two rows sharing an old ID each release one entry.
            if (!sampleIDs.Contains(nNewID))    // Not found, we found one!
            {
              // Update SampleID Identifiers
              sampleIDs.Remove(addedRow.SampleID); // Remove old one
              sampleIDs.Add(nNewID); // Add the new one

              // Set SampleID on row
              this.AssignSampleID(addedRow, nNewID);
              break;
            }
          }
        }

        // List for storing sorted items
        List<QuantitationDataSet.BatchRow> sampleListSorted = new List<QuantitationDataSet.BatchRow>(nSamples);

        // Temp array to hold all rows, sort here and then assign to sampleList
        List<QuantitationDataSet.BatchRow> batchrows = new List<QuantitationDataSet.BatchRow>();

        foreach (QuantitationDataSet.BatchRow row in sampleList)
        {
          // Undated rows keep their list order, existing rows before added ones, and all of them
          // go ahead of every dated row.
          if (!row.IsAcqDateTimeNull())
          {
            batchrows.Add(row);
          }
          else
          {
            sampleListSorted.Add(row);
          }
        }

        // perform actual sort on batch rows
        batchrows.Sort(new SampleComparer());

        // array can hold values larger than short.MaxValue
        QuantitationDataSet.BatchRow[] rowsArr = new QuantitationDataSet.BatchRow[nSamples];
        // nSamples stays below 16383, so an Int16 index cannot overflow here.
        Int16 i = 0;

        // undated rows are sorted first, since they come to us already ordered
        foreach (QuantitationDataSet.BatchRow row in sampleListSorted)
        {
          rowsArr[i++] = row;
        }

        // then the dated rows
        foreach (QuantitationDataSet.BatchRow row in batchrows)
        {
          rowsArr[i++] = row;
        }

        // Resolve and reassign sample IDs.
        // If any sample in the 'sorted' list (sampleList) also appears in the 'added'
        // list (addedSampleRows), then that sample may not have been reassigned so
        // we need to add it. If not, then we must not re-add it.
        // We are assigning new sample IDs first and then updating the dataset so that
        // the sample ids are only reassigned when required and new values are only
        // used when there is a conflict.
        for (i = 0; i < nSamples; i++)
        { 
          QuantitationDataSet.BatchRow row = rowsArr[i];

          // List.Contains compares DataRow references, since DataRow does not override Equals.
          // Existing rows are renumbered in place, while added rows get their ID directly and join
          // the table only here, in sorted position.
          if (!addedSamplesList.Contains(row))
          {
            this.AssignSampleID(row, i);
          }
          else
          {
            row.SampleID = i;
            this.Batch.AddBatchRow(row);
          }
        }
      }
      finally
      {
        // Only the batch of the first added row is marked dirty, and this runs even when the
        // method throws. An empty array leaves every batch untouched.
        if( 0 < addedSampleRows.Length )
        {
          this.BatchFiles[ addedSampleRows[0].BatchID ].SetDirty( true );
        }
      }
    }

    /// <summary>
    /// Compares batch rows by acquisition time
    /// </summary>
    private class SampleComparer : IComparer<QuantitationDataSet.BatchRow>
    {
      /// <summary>
      /// Rows without an acquisition time sort before dated rows. List.Sort is not stable, so rows
      /// with equal times may come out in any order.
      /// </summary>
      public int Compare(QuantitationDataSet.BatchRow x, QuantitationDataSet.BatchRow y)
      {
        // Note: Rows do not exist in all instrument types, so null checks are needed for some rows.
        int res = 0;
        if (!object.ReferenceEquals(x, y))
        {
          if (!x.IsAcqDateTimeNull())
          {
            if (!y.IsAcqDateTimeNull())
              res = x.AcqDateTime.CompareTo(y.AcqDateTime);
            else
              res = 1;
          }
          else if (!y.IsAcqDateTimeNull())
          {
            res = -1;
          }
          // else: Acquisition datetime values don't exist. Do nothing.
        }
        return res;
      }
    }

    internal Int16 GetNewSampleId( Int16 batchId )
    {
      // Returns the lowest ID from 0 to 32766 not used in the batch, and throws
      // ApplicationException when all are taken.
      for( Int16 i = 0; i < 0x7FFF; i++ )
      {
        if( this.Batch.FindByBatchIDSampleID( batchId, i ) == null )
        {
          return i;
        }
      }

      // we should never get here
      throw new System.ApplicationException();
    }

    public double GetFixedYScaleForChromatogram(Int16 batchId, Int16 sampleId, Int16 compoundId)
    {
      QuantitationDataSet.TargetCompoundRow compoundRow =
        this.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
      if (null == compoundRow)
      {
        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
      }

      return GetFixedYScaleForChromatogram(compoundRow);
    }

    public double GetFixedYScaleForChromatogram(QuantitationDataSet.TargetCompoundRow compoundRow)
    {
      bool useISTD = (!compoundRow.IsISTDCompoundIDNull());
      double yScale = 0;

      // They must set LOQ field before this
      if (compoundRow.IsLimitOfQuantitationNull())
      {
        throw new ApplicationCommandException(
          string.Format(ExceptionMessages.NoLOQLimitSet, compoundRow.GetCompoundName()));
      }

      // get the response that corresponds to the LOQ level
      // This should really call something that can find this anywhere in the Response Array not just at the ends
      CalibrationCurveFit cf = new CalibrationCurveFit(compoundRow, useISTD);
      cf.DoFit();
      double dLOQ = cf.GetCurveFitXValue(compoundRow.LimitOfQuantitation);

      // A non-positive curve-fit value at the LOQ is rejected.
      if (dLOQ <= 0)
      {
        throw new ApplicationCommandException(
               string.Format(ExceptionMessages.LOQResponseTooLow,
               compoundRow.LimitOfQuantitation,
               dLOQ));
      }

      if (!compoundRow.IsQuantitateByHeightNull() && (compoundRow.QuantitateByHeight))
      {
        // For height quantitation, the curve-fit value at the LOQ is itself the scale.
        yScale = dLOQ;
      }
      else    // Compute max ratio area response/height response of all samples
      {
        // Only peaks with both area and height, and an area above 0, count. The height of the
        // largest-area peak is used.
        double dMaxArea = 0;
        double dMaxHeight = 0;
        // Select() with no filter scans the samples of every open batch for this compound ID.
        QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])this.Batch.Select();
        foreach (QuantitationDataSet.BatchRow sampleRow in sampleRows)
        {
          QuantitationDataSet.TargetCompoundRow sampleCompoundRow =
                   this.TargetCompound.FindByBatchIDSampleIDCompoundID(
                   sampleRow.BatchID, sampleRow.SampleID, compoundRow.CompoundID);
          QuantitationDataSet.PeakRow peakRow = this.FindPrimaryPeak(sampleCompoundRow);
          if (peakRow != null)
          {
            if (!peakRow.IsAreaNull() && !peakRow.IsHeightNull() && (peakRow.Area > dMaxArea))
            {
              dMaxArea = peakRow.Area;
              dMaxHeight = peakRow.Height;
            }
          }
        }
        // Example: a fit value of 200 and a largest area of 5000 with height 1000 give 200 * 1000
        // / 5000 = 40.
        yScale = dLOQ * dMaxHeight / dMaxArea; // Convert response from area to height
      }
      return yScale;
    }
  }
}
