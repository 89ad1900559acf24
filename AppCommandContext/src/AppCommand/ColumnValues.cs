using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Sets one column of the rows named by row IDs and keeps the values it replaced, so that the
  /// change can be undone and redone. A null value clears the column. A value the column does not
  /// take fails with ApplicationCommandException and leaves every row as it was.
  /// </summary>
  internal sealed class ColumnValues
  {
    private readonly DataSetBase dataset;
    private readonly string columnName;
    private readonly object value;
    private RowIdBase[] rowIds = new RowIdBase[0];
    private object[] oldValues = new object[0];
    private string notFoundMessage;

    internal ColumnValues(DataSetBase dataset, string columnName, object value)
    {
      this.dataset = dataset;
      this.columnName = columnName;
      this.value = (null == value) ? DBNull.Value : value;
    }

    /// <summary>
    /// Sets the column of the rows; notFoundMessage is the error when a row does not exist.
    /// </summary>
    internal object Set(IList<RowIdBase> ids, string notFoundMessage)
    {
      lock (dataset.LockObject)
      {
        this.notFoundMessage = notFoundMessage;
        DataRow[] rows = FindRows(ids);
        object[] old = new object[rows.Length];
        for (int i = 0; i < rows.Length; i++)
        {
          old[i] = rows[i].Table.Columns.Contains(columnName) ? rows[i][columnName] : null;
        }
        rowIds = new List<RowIdBase>(ids).ToArray();
        oldValues = old;
        Write(rows, null);
      }
      return value;
    }

    internal object Undo()
    {
      lock (dataset.LockObject)
      {
        Write(FindRows(rowIds), oldValues);
      }
      return (oldValues.Length > 0) ? oldValues[0] : null;
    }

    internal object Redo()
    {
      lock (dataset.LockObject)
      {
        Write(FindRows(rowIds), null);
      }
      return value;
    }

    private DataRow[] FindRows(IList<RowIdBase> ids)
    {
      DataRow[] rows = new DataRow[ids.Count];
      for (int i = 0; i < rows.Length; i++)
      {
        rows[i] = ids[i].FindRow(dataset);
        if (null == rows[i])
        {
          throw new ApplicationCommandException(notFoundMessage);
        }
      }
      return rows;
    }

    /// <summary>
    /// Writes the value (or, with values given, each row's own value) as a change of the data set
    /// itself, and marks the rows' data dirty.
    /// </summary>
    private void Write(DataRow[] rows, object[] values)
    {
      int written = 0;
      dataset.BeginChange();
      try
      {
        for (; written < rows.Length; written++)
        {
          rows[written][columnName] = (null == values) ? value : values[written];
        }
      }
      catch (Exception e)
      {
        for (int i = 0; i < written; i++)
        {
          rows[i][columnName] = oldValues[i];
        }
        if (e is ApplicationCommandException)
        {
          throw;
        }
        throw new ApplicationCommandException(e.Message, e);
      }
      finally
      {
        dataset.EndChange();
      }
      foreach (RowIdBase rowId in rowIds)
      {
        dataset.SetDirty(rowId, true);
      }
    }
  }
}
