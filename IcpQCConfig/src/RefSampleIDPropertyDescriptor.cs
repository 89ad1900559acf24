using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// Shows the ShortName of the reference sample in place of ReferenceSampleID.
  /// </summary>
  class RefSampleIDPropertyDescriptor : QCConfigPropertyDescriptor
  {
    private DataColumn m_column;
    private QCConfigGridControl m_grid;

    internal RefSampleIDPropertyDescriptor(DataColumn column, QCConfigGridControl grid)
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
      // The type is object, because the value is either a ShortName string or DBNull.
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

        // Unlike the ISTD column, a missing reference shows as blank and not as placeholder text.
        if (sampleRow.IsReferenceSampleIDNull())
        {
          return DBNull.Value;
        }

        QCConfigDataSet dataset = this.m_grid.QCConfigDataSet;
        // The lookup is keyed by ID and the row's own GroupID, so a reference in another group is
        // not found and shows blank.
        QCConfigDataSet.QCSampleRow refSampleRow =
          dataset.QCSample.FindByQCSampleIDGroupID(sampleRow.ReferenceSampleID, sampleRow.GroupID);
    
        // An unresolved reference, or one without a ShortName, shows as blank.
        if (null == refSampleRow || refSampleRow.IsShortNameNull())
        {
          return DBNull.Value;
        }

        return refSampleRow.ShortName;
      }
      catch (DataException)
      {
        return DBNull.Value;
      }
    }
  }
}
