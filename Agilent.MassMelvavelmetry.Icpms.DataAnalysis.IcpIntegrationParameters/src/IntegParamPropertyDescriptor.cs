using System.ComponentModel;
using System.Data;
using System.Text;

using Grid = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Schema = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	// Define a class derived from PropertyDescriptor. 
    internal class IntegParamPropertyDescriptor : IntegrationTablePropertyDescriptor
	{
		private RowPath m_rowPath = null;
        private DataColumn m_column = null;

		private string m_name = null;

        /// <summary>
        /// Initialize the property from a row path and a column
        /// </summary>
        /// <param name="rowPath">Path to the row that holds the value</param>
        /// <param name="column">Column that holds the value</param>
        internal IntegParamPropertyDescriptor(RowPath rowPath, DataColumn column)
            :base(column.ColumnName, null)
		{			
            m_rowPath = rowPath;
            m_column = column;

			// The property name is the row path name and the column name joined by '_', or the
			// bare column name when the path name is empty, e.g. "Peak" + "Width" gives
			// "Peak_Width" and "" + "Width" gives "Width".
			StringBuilder builder = new StringBuilder ( m_rowPath.RowPathName );
			if ( 0 < builder.Length )
			{
				builder.Append ( '_' );
			}
			builder.Append ( m_column.ColumnName );
			m_name = builder.ToString ();
		}

		internal RowPath RowPath
		{
			get 
			{
				return m_rowPath;
			}
		}

        /// <summary>
        /// Band that the property corresponds to. 
        /// </summary>
        internal override string BandName
        {
            get
            {
                return m_rowPath.BandName;
            }
        }
        /// <summary>
        /// Name that the property corresponds to in the row. 
        /// </summary>
        internal override string ColumnName
        {
            get
            {
                return m_column.ColumnName;
            }
        }

        /// <summary>
        /// Group that the property corresponds to. 
        /// </summary>
        internal override string GroupName
        {
            get
            {
                return m_rowPath.GroupName;
            }
        }

        /// <summary>
        /// Caption of the group that the property corresponds to. 
        /// </summary>
        internal override string GroupCaption
        {
            get
            {
                return m_rowPath.GroupCaption;
            }
        }

		internal System.Data.DataRow GetRow ( System.Data.DataRowView rowView )
		{
            return m_rowPath.GetRow(rowView) as DataRow;
		}
 
        /// <summary>
        /// Override: represents the name of the Property.
        /// </summary>
        public override string Name
        {
            get
            {
                return m_name;
            }
        }

        public override System.Type ComponentType
        {
            get { throw new System.NotImplementedException(); }
        }

        public override bool CanResetValue ( object component )
        {
            throw new System.NotImplementedException();
        }

        public override bool ShouldSerializeValue ( object component )
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Edits go through the grid's commands, never through the descriptor.
        /// </summary>
        public override void SetValue ( object component, object value )
        {
            throw new System.NotImplementedException();
        }

        public override void ResetValue ( object component )
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Override: represents the Type of which the properties values are. 
        /// </summary>
        public override System.Type PropertyType
        {
            get
            {
                return m_column.DataType;
            }
        }

        /// <summary>
        /// Override: represents whether this property is read only. 
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return m_column.ReadOnly;
            }
        }

        /// <summary>
        /// Override: Gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">Component that we will get its property value.</param>
        /// <returns>The value of a property for a given DataRowView.</returns>
        public override object GetValue ( object component )
        {
            try
            {
                object o = m_rowPath.GetRow(component as DataRowView);
                if (o is System.Data.DataRow)
                {
                    DataRow row = (DataRow)o;
                    // This compares the combined name, so it matches only when the joined path and
                    // column name equal the schema's integration-parameters name.
                    if (m_name == Schema.TargetCompound.IntegrationParameters)
                    {
                        // An empty parameter-set cell is passed through as DBNull so the grid
                        // shows it blank; any filled cell shows the fixed display label instead of
                        // its stored value.
                        if (row[m_column.ColumnName] is System.DBNull)
                        {
                            return row[m_column.ColumnName];
                        }
                        else
                        {
                            return MethodTableConfiguration.DisplayIntegrationParam;
                        }
                    }

                    return row[m_column.ColumnName];
                }
                // A row that is missing or not found shows as false for yes/no columns, so a check
                // box cell gets a bool rather than null or a marker object.
                if (null == o || o is Grid.NotFoundValue)
                {
                    if (typeof(bool) == PropertyType)
                    {
                        return false;
                    }
                }
                // For other column types, the null or not-found marker is returned as it is.
                return o;
            }
            catch (System.Data.DataException)
            {
                return System.DBNull.Value;
            }
        }
	}
}
