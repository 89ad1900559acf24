using System;
using System.ComponentModel;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Wrapper PropertyDescriptor for DataRowViews obtained from DataView objects.
	/// </summary>
	class QCConfigPropertyDescriptor : PropertyDescriptor
	{
		private string m_columnName;
		private DataColumn m_column;

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="column">DataColumn object this property descriptor is to use.</param>
		internal QCConfigPropertyDescriptor(DataColumn column)
			: base(column.ColumnName, null)
		{
			m_columnName = column.ColumnName;
			m_column = column;
		}

		/// <summary>
		/// Every column reports the same band, because the grid shows the QCSample table only.
		/// </summary>
		internal string BandName
		{
			get
			{
        return QCSchemaConsts.QCSampleTableName;
			}
		}

    /// <summary>
    /// The ShortName column gets a group of its own, so that it can be pinned at the left apart
    /// from the rest; every other column shares the group named after the table.
    /// </summary>
    internal string GroupName
    {
      get
      {
        if (m_columnName == QCSchema.QCSample.ShortName)
        {
          return QCSchema.QCSample.ShortName;
        }
        return QCSchemaConsts.QCSampleTableName;
      }
    }
    
    /// <summary>
    /// The ShortName group gets an empty caption, while the shared group takes its caption from the
    /// grid configuration.
    /// </summary>
    internal string GroupCaption
		{
			get
			{
        if (m_columnName != QCSchema.QCSample.ShortName)
        {
          return GridConfiguration.GetColumnGroupCaption(GroupName);
        }
        return string.Empty;
			}
		}

		/// <summary>
		/// Whether this property descriptor is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return m_column.ReadOnly; }
		}

		/// <summary>
		/// Get property type.
		/// </summary>
		public override Type PropertyType
		{
      get { return m_column.DataType; }
		}

    /// <summary>
		/// Gets the value of the column from a DataRowView.
		/// </summary>
		/// <param name="component">DataRowView this column should be retrieved from.</param>
		/// <returns>Value of the data column named by m_columnName in the passed in DataRowView.</returns>
		public override object GetValue( object component)
    {
      // A DataException turns into DBNull, so the grid gets an empty cell and not an error while
      // it paints.
      try
      {
        DataRowView rowView = component as DataRowView;
        QCConfigDataSet.QCSampleRow sampleRow = (rowView != null) ? rowView.Row as QCConfigDataSet.QCSampleRow : null;

        // Rows that are not QCSampleRow, and components that are not DataRowView, show as DBNull.
        if (sampleRow == null)
        {
          return DBNull.Value;
        }

        // A deleted or detached row comes back as null here, because reading its fields would
        // throw.
        object rowObj = GetRow(rowView);

        // FIX DEV6063. FIX DEV9245
        // Convert both Nothing and NotFoundValue to properties default.
        // GetValue() is very heavily used, throwing and catching exceptions here
        // results in very slow code.
        if (rowObj is DataRow)
        {
          DataRow row = (DataRow)rowObj;
          // The two measured-value columns are computed, not read: they show the pass criteria as
          // readable text built from the whole sample row.
          if (m_columnName == QCSchema.QCSample.FilterMeasuredValue)
          {
            return BuildFilterCriteriaString(sampleRow);
          }
          if (m_columnName == QCSchema.QCSample.MainMeasuredValue)
          {
            return BuildMainCriteriaString(sampleRow);
          }

          return row[m_columnName];
        }
        // FIX DEV6063. FIX DEV9245. 
        // Convert Nothing and NotFoundValue to properties default
        else if ((rowObj == null) || (rowObj is Grid.NotFoundValue))
        {
          if (PropertyType == typeof(bool))
          {
            return false;
          }
        }
        
        return rowObj;
      }
      catch (DataException)
      {
        return DBNull.Value;
      }
    }

    private object BuildFilterCriteriaString(QCConfigDataSet.QCSampleRow sampleRow)
    {
      return QCCriteriaInequationBuilder.BuildFilterCriteriaString(sampleRow);
    }

    private object BuildMainCriteriaString(QCConfigDataSet.QCSampleRow sampleRow)
    {
      return QCCriteriaInequationBuilder.BuildMainCriteriaString(sampleRow);
    }

    /// <summary>
		/// Not Implemented: Settings values through this wrapper is done directly to the DataRow.
		/// </summary>
		public override void SetValue( object component, object value)
		{
			// The grid treats this descriptor as read-only; edits go to the DataRow directly, so
			// this throws if it is called.
			throw new Exception("The method or operation is not implemented.");
		}

    /// <summary>
    /// This method does not return a DataRow to actual data row from data columns.
    /// Because the DataView is connected to a DexRowView we cannot
    /// directly access the data row object use DataRowView.Row instead. 
    /// If the rowObject is associated with a deleted row, this
    /// method returns Nothing. We check for deleted rows because
    /// they can cause an exception to be thrown from the DataRow class when
    /// we attempt to get properties in the DataRow.
    /// </summary>
    private object GetRow(DataRowView rowView)
    {
      DataRow row = rowView.Row;

      // Both states are excluded, because reading fields from a deleted row throws in DataRow.
      if ((DataRowState.Deleted == row.RowState ||
        DataRowState.Detached == row.RowState))
      {
        return null;
      }
      return row;
    }

    /// <summary>
		/// Not Implemented.
		/// </summary>
		public override bool CanResetValue( object component)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Not Implemented: Default is not used.
		/// </summary>
		public override void ResetValue(object component)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Not Implemented: Data View has no component type. Data rows more or less take on the form of the component type.
		/// </summary>
		public override Type ComponentType
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		/// <summary>
		/// Not Implemented: DataSet always serializes values after any change to the DataSet.
		/// </summary>
		public override bool ShouldSerializeValue(object component)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
