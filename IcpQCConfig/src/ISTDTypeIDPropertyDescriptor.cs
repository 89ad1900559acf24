using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// Shows the ShortName of the internal-standard sample that ISTDTypeID points to, in place of the
  /// raw ID.
  /// </summary>
  class ISTDTypeIDPropertyDescriptor : QCConfigPropertyDescriptor
  {
    private DataColumn m_column;
    private QCConfigGridControl m_grid;

    internal ISTDTypeIDPropertyDescriptor(DataColumn column, QCConfigGridControl grid)
      : base(column)
    {
      m_column = column;
      m_grid = grid;
    }

    /// <summary>
    /// Get property type.
    /// </summary>
    public override Type PropertyType
    {
      // The type is object, because the cell holds either a name or DBNull, not the column's ID
      // type.
      get { return typeof(object); }
    }

    /// <summary>
    /// Gets the value of the column from a DataRowView.
    /// </summary>
    /// <param name="component">DataRowView this column should be retrieved from.</param>
    /// <returns>Value of the data column named by m_columnName in the passed in DataRowView.</returns>
    public override object GetValue(object component)
    {
      try
      {
        DataRowView rowView = component as DataRowView;
        QCConfigDataSet.QCSampleRow sampleRow = (rowView != null) ? rowView.Row as QCConfigDataSet.QCSampleRow : null;

        if (sampleRow == null)
        {
          return DBNull.Value;
        }

        // A null ISTDTypeID means no internal standard; it shows the fixed no-ISTD text, not a
        // blank.
        if (sampleRow.IsISTDTypeIDNull())
        {
          return QCTableConfiguration.CellTextNoIstd;
        }

        QCConfigDataSet dataset = this.m_grid.QCConfigDataSet;
        // The lookup uses the current row's GroupID, so a reference only resolves within the same
        // group.
        QCConfigDataSet.QCSampleRow istdSampleRow =
          dataset.QCSample.FindByQCSampleIDGroupID(sampleRow.ISTDTypeID, sampleRow.GroupID);
    
        // A dangling ID, or a target without a ShortName, shows blank and does not throw.
        if (null == istdSampleRow || istdSampleRow.IsShortNameNull())
        {
          return DBNull.Value;
        }

        return istdSampleRow.ShortName;
      }
      catch (DataException)
      {
        return DBNull.Value;
      }
    }
  }
}
