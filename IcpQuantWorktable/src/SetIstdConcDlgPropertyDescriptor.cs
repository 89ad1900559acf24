/*
 * Supplies the property descriptors through which the ISTD concentration grid reads target
 * compound rows. The base descriptor maps a DataRowView to one DataTable column and is read-only.
 * The derived one, used for the ISTD concentration column, is writable and keeps its values in a
 * dictionary keyed by compound ID instead of in the row, so edits stay out of the DataTable and
 * are handed out through GetVirtualConcData. Both return null for deleted or detached rows and
 * DBNull when reading the row throws a DataException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class SetIstdConcDlgPropertyDescriptor : PropertyDescriptor
    {
        #region Fields

        private string m_columnName;
        private DataColumn m_column;

        /// <summary>
        /// Key passed to the grid configuration to look up the group caption.
        /// </summary>
        internal static string SetIstdConc = "SetIstdConc";

        #endregion // Fields

        #region Constructor

        internal SetIstdConcDlgPropertyDescriptor( DataColumn column )
            : base( column.ColumnName, null )
        {
            m_columnName = column.ColumnName;
            m_column = column;
        }

        #endregion // Constructor

        #region Properties

        internal string BandName
        {
            get { return SchemaConsts.TargetCompoundTableName; }
        }

        /// <summary>
        /// Same value for every descriptor, which puts all columns of the view into one group.
        /// </summary>
        internal string GroupName
        {
            get { return SchemaConsts.TargetCompoundTableName; }
        }

        internal string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption( SetIstdConc ); }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return m_column.DataType; }
        }

        public override Type ComponentType
        {
            get { throw new Exception( "The method or operation is not implemented." ); }
        }

        #endregion // Properties

        #region Methods

        public override object GetValue( object component )
        {
            try
            {
                object row = GetRow( component as DataRowView );
                // GetRow gives null for deleted or detached rows, and that null is returned as the
                // cell value without reading the row.
                if ( row is DataRow )
                {
                    DataRow dataRow = (DataRow)row;
                    return dataRow[ m_columnName ];
                }
                return row;
            }
            catch ( DataException )
            {
                return DBNull.Value;
            }
        }

        public override void SetValue( object component, object value )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        private object GetRow( DataRowView rowView )
        {
            DataRow row = rowView.Row;
            if ( DataRowState.Deleted == row.RowState || DataRowState.Detached == row.RowState )
            {
                return null;
            }
            return row;
        }

        public override bool CanResetValue( object component )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public override void ResetValue( object component )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public override bool ShouldSerializeValue( object component )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        #endregion // Methods
    }

    internal class CurrentISTDConcPropertyDescriptor : SetIstdConcDlgPropertyDescriptor
    {
        #region Fields

        private DataColumn m_column;
        /// <summary>
        /// Values keyed by compound ID; an entry is created from the row's ISTDConcentration on
        /// first read and afterwards replaced only through SetVirtualValue.
        /// </summary>
        private Dictionary<short, object> m_dataDic;

        #endregion // Fields

        #region Constructor

        internal CurrentISTDConcPropertyDescriptor( DataColumn column )
            : base( column )
        {
            m_column = column;
            m_dataDic = new Dictionary<short, object>();
        }

        #endregion // Constructor

        #region Properties

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            // Reported as double regardless of the DataColumn's own type.
            get { return typeof( double ); }
        }

        #endregion // Properties

        #region Methods

        public override object GetValue( object component )
        {
            try
            {
                object row = GetRow( component as DataRowView );
                if ( row is DataRow )
                {
                    QuantitationDataSet.TargetCompoundRow tcr = row as QuantitationDataSet.TargetCompoundRow;
                    // Once an entry exists, later changes to the row's ISTDConcentration are not
                    // seen. If reading it throws a DataException, DBNull is returned and nothing
                    // is cached, so the next read tries the row again.
                    if ( !m_dataDic.ContainsKey( tcr.CompoundID ) )
                    {
                        m_dataDic.Add( tcr.CompoundID, tcr.ISTDConcentration );
                        return m_dataDic[ tcr.CompoundID ];
                    }
                    return m_dataDic[ tcr.CompoundID ];
                }
                return row;
            }
            catch ( DataException )
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Values are written through SetVirtualValue, which the grid calls from
        /// OnBeforeCellUpdate, not through this method.
        /// </summary>
        public override void SetValue( object component, object value )
        {
            throw new NotSupportedException( "CurrentISTDConcPropertyDescriptor SetValue" );
        }

        private object GetRow( DataRowView rowView )
        {
            DataRow row = rowView.Row;
            if ( DataRowState.Deleted == row.RowState || DataRowState.Detached == row.RowState )
            {
                return null;
            }
            return row;
        }

        /// <summary>
        /// Adds or overwrites the compound's entry; the value is stored as given, so it may be
        /// DBNull or the edited cell's raw value.
        /// </summary>
        public void SetVirtualValue( short compoundID, object value )
        {
            if ( !m_dataDic.ContainsKey( compoundID ) )
            {
                m_dataDic.Add( compoundID, value );
                return;
            }
            m_dataDic[ compoundID ] = value;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see later edits, and changes they
        /// make appear in the grid after the next refresh.
        /// </summary>
        public Dictionary<short, object> GetVirtualConcData()
        {
            return m_dataDic;
        }

        #endregion // Methods
    }
}
