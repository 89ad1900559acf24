using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using CommandType = Agilent.MassMelvavelmetry.CommandModel.Model.CommandType;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// The values of a row and of every row its removal deletes with it (through the cascading
  /// foreign keys), so that a removal can be undone.
  /// </summary>
  internal sealed class RemovedRows
  {
    private readonly List<DataRow> rows = new List<DataRow>();
    private readonly List<object[]> values = new List<object[]>();

    internal RemovedRows(DataRow row)
    {
      Collect(row);
      // Parents are restored before their children: the tables are in that order.
      DataSet dataset = row.Table.DataSet;
      List<int> order = new List<int>();
      for (int i = 0; i < rows.Count; i++)
      {
        order.Add(i);
      }
      order.Sort(delegate(int a, int b)
      {
        int byTable = dataset.Tables.IndexOf(rows[a].Table).CompareTo(dataset.Tables.IndexOf(rows[b].Table));
        return (0 != byTable) ? byTable : a.CompareTo(b);
      });
      List<DataRow> sortedRows = new List<DataRow>();
      List<object[]> sortedValues = new List<object[]>();
      foreach (int i in order)
      {
        sortedRows.Add(rows[i]);
        sortedValues.Add(values[i]);
      }
      rows.Clear();
      rows.AddRange(sortedRows);
      values.Clear();
      values.AddRange(sortedValues);
    }

    private void Collect(DataRow row)
    {
      if (rows.Contains(row))
      {
        return;
      }
      rows.Add(row);
      values.Add(row.ItemArray);
      foreach (DataTable table in row.Table.DataSet.Tables)
      {
        foreach (Constraint constraint in table.Constraints)
        {
          ForeignKeyConstraint foreignKey = constraint as ForeignKeyConstraint;
          if (null != foreignKey && foreignKey.RelatedTable == row.Table && Rule.Cascade == foreignKey.DeleteRule)
          {
            StringBuilder filter = new StringBuilder();
            for (int i = 0; i < foreignKey.Columns.Length; i++)
            {
              if (0 < i)
              {
                filter.Append(" AND ");
              }
              filter.Append(foreignKey.Columns[i].ColumnName).Append('=').Append(row[foreignKey.RelatedColumns[i]]);
            }
            foreach (DataRow child in table.Select(filter.ToString()))
            {
              Collect(child);
            }
          }
        }
      }
    }

    /// <summary>
    /// Makes the deletion of the child rows final once the row was removed.
    /// </summary>
    internal void AcceptDeletion()
    {
      foreach (DataRow row in rows)
      {
        if (DataRowState.Deleted == row.RowState)
        {
          row.AcceptChanges();
        }
      }
    }

    internal void Restore(DataSetBase dataset)
    {
      lock (dataset.LockObject)
      {
        dataset.BeginChange();
        try
        {
          // Each row is added with its values at once: values set on a row not yet in its table
          // reach the table's column handlers, which look the row up in the table.
          for (int i = 0; i < rows.Count; i++)
          {
            rows[i] = rows[i].Table.Rows.Add(values[i]);
          }
        }
        finally
        {
          dataset.EndChange();
        }
      }
    }
  }

  /// <summary>
  /// Base of the commands that remove a row (and what belongs to it) and can put it back.
  /// </summary>
  public abstract class CmdRemoveRowBase : AppCommandBase
  {
    private RemovedRows removed;

    protected CmdRemoveRowBase(AppCommandContext context)
      : base(context)
    {
    }

    protected abstract DataSetBase DataSet { get; }

    protected abstract RowIdBase RowId { get; }

    public override CommandType Type
    {
      get { return CommandType.Modification; }
    }

    public override bool Reversible
    {
      get { return true; }
    }

    public override object Do()
    {
      DataSetBase dataset = DataSet;
      RowIdBase rowId = RowId;
      lock (dataset.LockObject)
      {
        DataRow row = rowId.FindRow(dataset);
        RemovedRows rows = (null == row) ? null : new RemovedRows(row);
        // Throws the not-found error of the row ID when the row does not exist.
        rowId.RemoveRowFrom(dataset);
        rows.AcceptDeletion();
        removed = rows;
        dataset.SetDirty(rowId, true);
      }
      return null;
    }

    public override object Undo()
    {
      removed.Restore(DataSet);
      DataSet.SetDirty(RowId, true);
      return null;
    }
  }

  /// <summary>
  /// Removes a sample, with its compounds, qualifiers, peaks and calibration, from a batch.
  /// </summary>
  [CommandClass("QuantRemoveSample")]
  public sealed class CmdRemoveSample : CmdRemoveRowBase
  {
    private readonly short batchId;
    private readonly short sampleId;

    [CommandEntry]
    public CmdRemoveSample(AppCommandContext context, short batchId, short sampleId)
      : base(context)
    {
      this.batchId = batchId;
      this.sampleId = sampleId;
    }

    protected override DataSetBase DataSet
    {
      get { return Context.BatchDataSet; }
    }

    protected override RowIdBase RowId
    {
      get { return new SampleRowId(batchId, sampleId); }
    }

    public override object[] GetParameters()
    {
      return new object[] { batchId, sampleId };
    }
  }

  /// <summary>
  /// Removes a target compound, with its qualifiers and calibration levels, from the method.
  /// </summary>
  [CommandClass("QuantRemoveMethodTargetCompound")]
  public sealed class CmdRemoveMethodTargetCompound : CmdRemoveRowBase
  {
    private readonly short compoundId;

    [CommandEntry]
    public CmdRemoveMethodTargetCompound(AppCommandContext context, short compoundId)
      : base(context)
    {
      this.compoundId = compoundId;
    }

    protected override DataSetBase DataSet
    {
      get { return Context.MethodDataSet; }
    }

    protected override RowIdBase RowId
    {
      get { return new TargetCompoundRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId); }
    }

    public override object[] GetParameters()
    {
      return new object[] { compoundId };
    }
  }

  /// <summary>
  /// Removes a calibration level from the method.
  /// </summary>
  [CommandClass("QuantRemoveMethodCalibration")]
  public sealed class CmdRemoveMethodCalibration : CmdRemoveRowBase
  {
    private readonly short compoundId;
    private readonly short levelId;

    [CommandEntry]
    public CmdRemoveMethodCalibration(AppCommandContext context, short compoundId, short levelId)
      : base(context)
    {
      this.compoundId = compoundId;
      this.levelId = levelId;
    }

    protected override DataSetBase DataSet
    {
      get { return Context.MethodDataSet; }
    }

    protected override RowIdBase RowId
    {
      get { return new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, levelId); }
    }

    public override object[] GetParameters()
    {
      return new object[] { compoundId, levelId };
    }
  }

  /// <summary>
  /// Removes a qualifier from the method.
  /// </summary>
  [CommandClass("QuantRemoveMethodTargetQualifier")]
  public sealed class CmdRemoveMethodTargetQualifier : CmdRemoveRowBase
  {
    private readonly short compoundId;
    private readonly short qualifierId;

    [CommandEntry]
    public CmdRemoveMethodTargetQualifier(AppCommandContext context, short compoundId, short qualifierId)
      : base(context)
    {
      this.compoundId = compoundId;
      this.qualifierId = qualifierId;
    }

    protected override DataSetBase DataSet
    {
      get { return Context.MethodDataSet; }
    }

    protected override RowIdBase RowId
    {
      get { return new TargetQualifierRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId); }
    }

    public override object[] GetParameters()
    {
      return new object[] { compoundId, qualifierId };
    }
  }
}
