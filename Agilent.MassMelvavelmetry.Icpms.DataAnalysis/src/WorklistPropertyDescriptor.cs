/*
 * Describes one worklist table column as a grid property that resolves its value per row. ListID
 * and Category are read straight from the WorklistRow. Enabled and Path are instead fetched from
 * the grid's XML data, chosen by the row's ListID. ListID 0 selects the generate-report data and 1
 * selects the custom-action data. Writing through the descriptor is refused, so grid edits never
 * reach the table by this route.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using WADataSet = WASchema.WADataSet;

    class WorklistPropertyDescriptor : WATablePropertyDescriptor
    {
        System.Data.DataColumn m_column;
        WATableGridControl m_grid;

        internal WorklistPropertyDescriptor(WATableGridControl grid, System.Data.DataColumn column)
            : base(column.ColumnName, null)
        {
            // The column supplies the name, type and read-only flag. The grid is needed later to
            // look up the XML-backed Enabled and Path values.
            m_column = column;
            m_grid = grid;
        }

        // Current properties related with worklist data only exist in summary band.
        internal override string BandName
        {
            get
            {
                return WADataSet.Consts.WorklistTableName;
            }
        }

        internal override string GroupName
        {
            get
            {
                return WADataSet.Consts.WorklistTableName;
            }
        }

        internal override string ColumnName
        {
            get
            {
                return m_column.ColumnName;
            }
        }

        public override bool IsReadOnly
        {
            get { return m_column.ReadOnly; }
        }

        public override Type PropertyType
        {
            get { return m_column.DataType; }
        }

        public override object GetValue(object component)
        {
            try
            {
                // The component is expected to be a DataRowView. A deleted or detached row yields
                // null and therefore DBNull, instead of reading a row that no longer holds current
                // data.
                object row = GetRow(component as System.Data.DataRowView);
                WADataSet.WorklistRow worklistRow = (row == null) ? null : (row as WADataSet.WorklistRow);
                if (worklistRow == null)
                    return System.DBNull.Value;

                return _GetValue(worklistRow);
            }
            catch ( System.Data.DataException )
            {
                // A DataException while reading the row is shown as an empty cell rather than
                // propagated into the grid's painting.
                return System.DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            // Setting a value always throws NotSupportedException, so a change to Enabled or Path
            // must go through the grid's XML data rather than this descriptor.
            throw new NotSupportedException();
        }

        private object GetRow(System.Data.DataRowView rowView)
        {
            System.Data.DataRow row = rowView.Row;
            if (System.Data.DataRowState.Deleted == row.RowState ||
                    System.Data.DataRowState.Detached == row.RowState)
                return null;

            return row;
        }

        #region Overrided method

        public override bool CanResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Type ComponentType
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        private object _GetValue(WADataSet.WorklistRow worklistRow)
        {
            short listID = worklistRow.ListID;
            // The switch is on this descriptor's column name, not on the row. For example, the
            // Path descriptor on the row with ListID 1 returns
            // GetCustomActionXmlData(CustomActionXmlItems.Path).
            switch (ColumnName)
            {
                case WADataSet.Worklist.ListID:
                    return listID;
                case WADataSet.Worklist.Category:
                    return worklistRow.Category;
                case WADataSet.Worklist.Enabled:
                    // The Enabled XML value is read once to test it and again to return it. A
                    // missing value shows as false rather than DBNull, so the checkbox always has
                    // a state for rows 0 and 1.
                    if (0 == listID)
                    {
                        if (m_grid.GetGenerateReportXmlData(GenerateReportXmlItems.Enabled) != null)
                        {
                            return m_grid.GetGenerateReportXmlData(GenerateReportXmlItems.Enabled);
                        }
                        return false;
                    }
                    else if (1 == listID)
                    {
                        if (m_grid.GetCustomActionXmlData(CustomActionXmlItems.Enabled) != null)
                        {
                            return m_grid.GetCustomActionXmlData(CustomActionXmlItems.Enabled);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return DBNull.Value;
                case WADataSet.Worklist.Path:
                    if (0 == listID)
                    {
                        // Unlike Enabled, a null path is returned as is, with no default applied.
                        return m_grid.GetGenerateReportXmlData(GenerateReportXmlItems.ReportGenPath);
                    }
                    else if (1 == listID)
                    {
                        return m_grid.GetCustomActionXmlData(CustomActionXmlItems.Path);
                    }
                    return DBNull.Value;
            }
            // Columns other than ListID, Category, Enabled and Path produce DBNull.
            return System.DBNull.Value;
        }
    }
}
