using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Quantitation data owned by a command context. Changes the data set makes itself are bracketed
  /// by SelfChanging (or BeginChange/EndChange); other edits of an editable table are turned into
  /// commands so that they can be undone, and any change marks the data dirty.
  /// </summary>
  public abstract class DataSetBase : QuantitationDataSet
  {
    /// <summary>
    /// A foreign key that names no row: "every compound" (or qualifier) where an ID is expected.
    /// </summary>
    public static readonly short DefaultForeignKeyID = -1;

    private AppCommandContext commandContext;
    private bool selfChanging;
    private int changeDepth;

    protected DataSetBase(AppCommandContext context)
    {
      commandContext = context;
    }

    public AppCommandContext CommandContext
    {
      get { return commandContext; }
    }

    /// <summary>
    /// The lock of the owning context.
    /// </summary>
    public object LockObject
    {
      get { return commandContext.LockObject; }
    }

    /// <summary>
    /// True while the data set (or a command) changes its own data; no command is made then.
    /// </summary>
    public bool SelfChanging
    {
      get { return selfChanging || changeDepth > 0; }
      set { selfChanging = value; }
    }

    /// <summary>
    /// Starts a change the data set makes itself; pairs with EndChange and may nest.
    /// </summary>
    public void BeginChange()
    {
      ++changeDepth;
    }

    public void EndChange()
    {
      if (changeDepth > 0)
      {
        --changeDepth;
      }
    }

    internal abstract void SetDirty(RowIdBase rowId, bool dirty);

    internal abstract AppCommandBase CreateDeleteRowCommand(DataRow row);

    internal abstract AppCommandBase CreateSetColumnCommand(DataRow row, DataColumn column, object proposedValue);

    /// <summary>
    /// Removes every row of the sample from the tables below the Batch table, children first.
    /// </summary>
    internal void RemoveChildRows(SampleRowId sampleId)
    {
      string filter = SchemaConsts.BatchBatchID + "=" + sampleId.BatchId + " AND " +
        SchemaConsts.BatchSampleID + "=" + sampleId.SampleId;
      for (int i = Tables.Count - 1; i >= 0; --i)
      {
        DataTable table = Tables[i];
        if (table == Batch)
        {
          continue;
        }
        foreach (DataRow row in table.Select(filter))
        {
          if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
          {
            table.Rows.Remove(row);
          }
        }
      }
    }

    /// <summary>
    /// Removes every row below the compound (tables holding a CompoundID column), children first;
    /// the TargetCompound row itself stays for the caller to remove.
    /// </summary>
    public void RemoveChildRows(TargetCompoundRowId compoundId)
    {
      string filter = SchemaConsts.BatchBatchID + "=" + compoundId.BatchId + " AND " +
        SchemaConsts.BatchSampleID + "=" + compoundId.SampleId + " AND " +
        SchemaConsts.TargetCompoundCompoundID + "=" + compoundId.CompoundId;
      for (int i = Tables.Count - 1; i >= 0; --i)
      {
        DataTable table = Tables[i];
        if (table == TargetCompound || !table.Columns.Contains(SchemaConsts.TargetCompoundCompoundID))
        {
          continue;
        }
        foreach (DataRow row in table.Select(filter))
        {
          if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
          {
            table.Rows.Remove(row);
          }
        }
      }
    }

    /// <summary>
    /// A table the user edits directly (e.g. through a grid): each edit becomes a command.
    /// </summary>
    internal void ConnectEditableTable(DataTable table, bool connect)
    {
      if (connect)
      {
        table.ColumnChanging += EditableTableColumnChanging;
        table.ColumnChanged += EditableTableColumnChanged;
      }
      else
      {
        table.ColumnChanging -= EditableTableColumnChanging;
        table.ColumnChanged -= EditableTableColumnChanged;
      }
    }

    /// <summary>
    /// A table only the application writes: its changes mark the data dirty.
    /// </summary>
    internal void ConnectNonEditableTable(DataTable table, bool connect)
    {
      if (connect)
      {
        table.RowChanging += NonEditableTableRowChanging;
        table.ColumnChanging += NonEditableTableColumnChanging;
      }
      else
      {
        table.RowChanging -= NonEditableTableRowChanging;
        table.ColumnChanging -= NonEditableTableColumnChanging;
      }
    }

    /// <summary>
    /// Runs the command that makes the proposed change, so it can be undone. The command writes
    /// the value itself (with SelfChanging set); the edit in progress then writes the same value.
    /// Edits made while a command runs belong to that command.
    /// </summary>
    private void EditableTableColumnChanging(object sender, DataColumnChangeEventArgs e)
    {
      if (SelfChanging || ColumnEventsDisabled || commandContext.IsCommandRunning ||
        DataRowState.Detached == e.Row.RowState)
      {
        return;
      }
      lock (LockObject)
      {
        AppCommandBase command = CreateSetColumnCommand(e.Row, e.Column, e.ProposedValue);
        try
        {
          SelfChanging = true;
          command.Execute();
        }
        finally
        {
          SelfChanging = false;
        }
      }
    }

    internal virtual void EditableTableColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      if (!ColumnEventsDisabled)
      {
        MarkDirty(e.Row);
      }
    }

    internal virtual void NonEditableTableRowChanging(object sender, DataRowChangeEventArgs e)
    {
      if (!SelfChanging && !ColumnEventsDisabled && DataRowAction.Nothing != e.Action)
      {
        MarkDirty(e.Row);
      }
    }

    internal virtual void NonEditableTableColumnChanging(object sender, DataColumnChangeEventArgs e)
    {
      if (!SelfChanging && !ColumnEventsDisabled && DataRowState.Detached != e.Row.RowState)
      {
        MarkDirty(e.Row);
      }
    }

    private void MarkDirty(DataRow row)
    {
      DataRowVersion version = DataRowState.Deleted == row.RowState ? DataRowVersion.Original : DataRowVersion.Default;
      object batchId = row[SchemaConsts.BatchBatchID, version];
      object sampleId = row[SchemaConsts.BatchSampleID, version];
      if (batchId is short && sampleId is short)
      {
        SetDirty(new SampleRowId((short)batchId, (short)sampleId), true);
      }
    }
  }
}
