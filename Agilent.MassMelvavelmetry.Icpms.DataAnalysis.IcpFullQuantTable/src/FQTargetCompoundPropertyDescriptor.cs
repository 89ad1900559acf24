/*
 * Describes full-quant grid columns whose values are read from a row that an FQRowPath finds from
 * the grid's DataRowView, so one grid row can show cells of a related row such as a calibration
 * level. Each descriptor takes its type and read-only flag from a DataColumn or another
 * PropertyDescriptor. Its Name joins the row path name and the column name with an underscore.
 * Group name and caption place columns in the target compound groups or a Level group. The Blank
 * and QC subclasses use fixed groups and read the column without the base class's special cases.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using QuantDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{

/// <summary>
/// Property descriptor for Full Quant table
/// </summary>
/// <seealso cref="FullQuantTableView"/>
/// <seealso cref="FQRowPath"/>
internal class FQTargetCompoundPropertyDescriptor : FullQuantTablePropertyDescriptor
{

//=========================================================
//  Constants
//	

	internal const string LevelGroupName = "Level";

//=========================================================
//  Member variables
//

	private FQRowPath          m_rowPath;
	/// <summary>
	/// Set only by the DataColumn constructor, while m_property is set only by the other one, so
	/// one of the two is always null.
	/// </summary>
	private DataColumn         m_column;
	private PropertyDescriptor m_property;
	private string             m_name;
	/// <summary>
	/// Name of the column read from the located row. For a descriptor built from a
	/// PropertyDescriptor it is that descriptor's name, which must also be a column of the row.
	/// </summary>
	private string             m_columnName;
	private Type               m_dataType;
	private bool               m_readOnly;

//=========================================================
//  Constructor
//

	internal FQTargetCompoundPropertyDescriptor( FQRowPath rowPath, DataColumn column ) : 
		base( column.ColumnName, null )
	{
		m_rowPath = rowPath;
		m_column = column;

		m_columnName = column.ColumnName;
		m_dataType = column.DataType;
		m_readOnly = column.ReadOnly;

		// With a row path name of "Calibration_IstdLevel" and the column LevelConcentration, the
		// name becomes "Calibration_IstdLevel_LevelConcentration"; an empty path name leaves just
		// the column name.
		StringBuilder nameBuilder = new StringBuilder( m_rowPath.RowPathName );
		if ( 0 < nameBuilder.Length )
			nameBuilder.Append( '_' );
		nameBuilder.Append( m_columnName );
		m_name = nameBuilder.ToString();
	}

	internal FQTargetCompoundPropertyDescriptor( FQRowPath rowPath, PropertyDescriptor property ) : 
		base( property.Name, null )
	{
		m_rowPath = rowPath;
		m_property = property;

		m_columnName = property.Name;
		m_dataType = property.PropertyType;
		m_readOnly = property.IsReadOnly;

		StringBuilder nameBuilder = new StringBuilder( m_rowPath.RowPathName );
		if ( 0 < nameBuilder.Length )
			nameBuilder.Append( '_' );
		nameBuilder.Append( m_columnName );
		m_name = nameBuilder.ToString();
	}

//=========================================================
//  Properties
//	

	internal FQRowPath RowPath
	{
		get { return m_rowPath; }
	}

	internal override string BandName
	{
		get
		{ 
			return m_rowPath.BandName;
		}
	}

	internal override string ColumnName
	{
		get
		{ 
			return m_columnName;
		}
	}

	internal override string GroupName
	{
		get
		{
			// Only descriptors on the target compound band use the row path's grouping; every
			// other band goes into the Level group.
			if ( m_rowPath.BandName == TargetCompound.TargetCompoundTableName )
				return m_rowPath.GroupName;
			else
				return LevelGroupName;  // Only LevelCount
		}
	}

	internal bool IsCalLevelGroup
	{
		get { return this.GroupName == LevelGroupName; }
	}

	internal override string GroupCaption
	{
		get
		{
			if ( m_rowPath.BandName == TargetCompound.TargetCompoundTableName )
				return m_rowPath.GroupCaption;
			else
				return Resources.LevelGroupCaption;  // Only LevelCount
		}
	}

	internal DataRow GetRow( DataRowView rowView )
	{
		return m_rowPath.GetRow( rowView ) as DataRow;
	}

	public override bool IsBrowsable
	{
		get
		{
			return base.IsBrowsable;
		}
	}

	public override string DisplayName
	{
		get
		{
			// The level concentration column is headed by the row path's group caption. Other
			// columns use base.DisplayName, which is the column name passed to the base
			// constructor.
			if ( m_columnName == Calibration.LevelConcentration )
				return m_rowPath.GroupCaption;
			else
				return base.DisplayName;
		}
	}

	public override string Name
	{
		// Overrides the base name, which is only the column name, so descriptors built on the same
		// column with different row paths can have different names.
		get { return m_name; }
	}

	public override Type ComponentType
	{
		get { throw new NotImplementedException(); }
	}

	public override Type PropertyType
	{
		get { return m_dataType; }
	}

	public override bool IsReadOnly
	{
		get { return m_readOnly; }
	}

	public override bool CanResetValue( object component )
	{
		throw new NotImplementedException();
	}

	public override bool ShouldSerializeValue( object component )
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// The row path may return a DataRow, null, a NotFoundValue or another object. Only a DataRow
	/// is read; other results are returned as they are, except in bool columns.
	/// </summary>
	public override object GetValue( object component )
	{
		try
		{
			object path = m_rowPath.GetRow( component as DataRowView );
			if ( path is DataRow )
			{
				DataRow row = (DataRow)path;
				// The ISTD m/z column goes through ISTDMZ to get display text instead of the raw
				// cell.
				if ( m_columnName == TargetCompound.ISTDMZ )
					return ISTDMZ( row );
				else
					return row[m_columnName];
			}
			else if ( path == null || path is NotFoundValue )
			{
				// A missing row shows false in a bool column instead of null or the NotFoundValue.
				if ( typeof( bool ) == this.PropertyType )
					return false;
			}

			return path;
		}
		catch ( DataException )
		{
			// Errors while reading the row, such as a deleted or detached row, show as DBNull.
			return DBNull.Value;
		}
	}

	public override void SetValue( object component, object value )
	{
		throw new NotImplementedException();
	}

	public override void ResetValue( object component )
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// Builds display text for the ISTD m/z cell; rows that are not target compound rows show an
	/// empty string.
	/// </summary>
	private string ISTDMZ( DataRow row )
	{
		QuantDataSet.TargetCompoundRow targetCompoundRow = row as QuantDataSet.TargetCompoundRow;
		if ( targetCompoundRow == null )
			return String.Empty;
		
		// This is checked before the ISTD compound ID, so an Auto entry shows even when there is
		// no ISTD compound.
		if ( !targetCompoundRow.IsISTDMZNull()
			 && targetCompoundRow.ISTDMZ == VirtualISTD.Auto.ToString() )
			return targetCompoundRow.ISTDMZ;

		// A row without an ISTD compound shows the configured no-ISTD text. When it has one,
		// reading a null ISTDMZ throws StrongTypingException, a DataException that GetValue turns
		// into DBNull.
		if ( targetCompoundRow.IsISTDCompoundIDNull() )
			return MethodTableConfiguration.GetCellTextNoIstd;
		else
			return targetCompoundRow.ISTDMZ;
	}
}  // FQTargetCompoundPropertyDescriptor


/// <summary>
/// Property descriptor for column of Calibration Level
/// </summary>
/// <seealso cref="FullQuantTableView"/>
/// <seealso cref="FQRowPath"/>
/// <seealso cref="FQTargetCompoundRowPath"/>
/// <seealso cref="FQCalibrationRowPath"/>
internal class BlankLevelPropertyDescriptor : FQTargetCompoundPropertyDescriptor
{
//=========================================================
//  Constants
//	

	internal const string BlankLevelGroupName = "BlankLevel";

//=========================================================
//  Member variables
//

	private FQRowPath	m_rowPath;
	/// <summary>
	/// These hold the same path and column that the base class stores in its private fields, which
	/// this class cannot reach.
	/// </summary>
	private DataColumn  m_column;

//=========================================================
//  Constructor
//

	internal BlankLevelPropertyDescriptor( FQRowPath rowPath, DataColumn column ) :
		base( rowPath, column )
	{
		m_rowPath = rowPath;
		m_column = column;
	}

//=========================================================
//  Properties
//	

	internal override string BandName
	{
		get
		{ 
			return m_rowPath.BandName;
		}
	}

	internal override string ColumnName
	{
		get
		{ 
			return m_column.ColumnName;
		}
	}

	/// <summary>
	/// The base would put any band other than the target compound band into the Level group; this
	/// override keeps blank-level columns in their own group.
	/// </summary>
	internal override string GroupName
	{
		get
		{
			// BlankLevel is independent of the current selection of LevelCount
			return BlankLevelGroupName;
		}
	}

	internal override string GroupCaption
	{
		get
		{ 
			return Resources.BlankLevelGroupCaption; 
		}
	}

	public override bool IsBrowsable
	{
		get
		{
			return base.IsBrowsable;
		}
	}

	public override Type ComponentType
	{
		get { throw new NotImplementedException(); }
	}

	public override Type PropertyType
	{
		// Type and read-only flag come straight from the column, the same values the base
		// constructor copied.
		get { return m_column.DataType; }
	}

	public override bool IsReadOnly
	{
		get { return m_column.ReadOnly; }
	}

	public override bool CanResetValue( object component )
	{
		throw new NotImplementedException();
	}

	public override bool ShouldSerializeValue( object component )
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// Unlike the base, there is no bool default and no ISTD m/z formatting: a null or
	/// NotFoundValue path result is returned as it is.
	/// </summary>
	public override object GetValue( object component )
	{
		try
		{
			object path = m_rowPath.GetRow( component as DataRowView );
			if ( path is DataRow )
			{
				DataRow row = (DataRow)path;	
				return row[m_column.ColumnName];
			}
			else
			{
				return path;
			}
		}
		catch ( DataException )
		{
			return DBNull.Value;
		}
	}

	public override void SetValue( object component, object value )
	{
		throw new NotImplementedException();
	}

	public override void ResetValue( object component )
	{
		throw new NotImplementedException();
	}
}  // BlankLevelPropertyDescriptor


/// <summary>
/// Works like BlankLevelPropertyDescriptor but places its columns in the QC level group with the QC
/// caption.
/// </summary>
internal class QCLevelPropertyDescriptor : FQTargetCompoundPropertyDescriptor
{
//=========================================================
//  Constants
//	

	internal const string QCLevelGroupName = "QCLevel";

//=========================================================
//  Member variables
//

	private FQRowPath	m_rowPath;
	private DataColumn  m_column;

//=========================================================
//  Constructor
//

	internal QCLevelPropertyDescriptor( FQRowPath rowPath, DataColumn column ) :
		base( rowPath, column )
	{
		m_rowPath = rowPath;
		m_column = column;
	}

//=========================================================
//  Properties
//	

	internal override string BandName
	{
		get
		{ 
			return m_rowPath.BandName;
		}
	}

	internal override string ColumnName
	{
		get
		{ 
			return m_column.ColumnName;
		}
	}

	internal override string GroupName
	{
		get
		{
			// QCLevel is independent of the current selection of LevelCount
			return QCLevelGroupName;
		}
	}

	internal override string GroupCaption
	{
		get
		{ 
			return Resources.QCLevelGroupCaption; 
		}
	}

	public override bool IsBrowsable
	{
		get
		{
			return base.IsBrowsable;
		}
	}

	public override Type ComponentType
	{
		get { throw new NotImplementedException(); }
	}

	public override Type PropertyType
	{
		get { return m_column.DataType; }
	}

	public override bool IsReadOnly
	{
		get { return m_column.ReadOnly; }
	}

	public override bool CanResetValue( object component )
	{
		throw new NotImplementedException();
	}

	public override bool ShouldSerializeValue( object component )
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// Path results that are not a DataRow, null included, are returned unchanged; data errors show
	/// as DBNull.
	/// </summary>
	public override object GetValue( object component )
	{
		try
		{
			object path = m_rowPath.GetRow( component as DataRowView );
			if ( path is DataRow )
			{
				DataRow row = (DataRow)path;	
				return row[m_column.ColumnName];
			}
			else
			{
				return path;
			}
		}
		catch ( DataException )
		{
			return DBNull.Value;
		}
	}

	public override void SetValue( object component, object value )
	{
		throw new NotImplementedException();
	}

	public override void ResetValue( object component )
	{
		throw new NotImplementedException();
	}
}  // QCLevelPropertyDescriptor


}  // namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
