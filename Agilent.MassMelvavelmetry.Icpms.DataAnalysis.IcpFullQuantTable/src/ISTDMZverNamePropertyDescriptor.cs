/*
 * Builds the text of a combined ISTD column for the Full Quant grid. For a target compound row,
 * GetValue finds that row's ISTD compound in the method data set reached through the grid's
 * presentation state. It returns the ISTD's compound name, an "RT<...>" label, the no-ISTD text,
 * or DBNull. The row path only sets the band, group and caption. GetValue reads the row view's own
 * row, not a row resolved through the path.
 */
using System;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using QuantDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
/// <summary>
/// Property descriptor for combined 'ISTDMZverName' column
/// </summary>
/// <seealso cref="FullQuantTableView"/>
/// <seealso cref="FQRowPath"/>
internal class ISTDMZverNamePropertyDescriptor : FullQuantTablePropertyDescriptor
{
	/// <summary>
	/// This one name serves as the base descriptor name, Name and ColumnName, so all three always
	/// agree.
	/// </summary>
	internal static string ColName = "ISTDMZverName";

//=========================================================
//  Member variables
//

	private FQRowPath  m_rowPath;

	/// <summary>
	/// GetValue reads the method data set through this grid each time it runs, with no null check.
	/// Only a DataException is caught there.
	/// </summary>
	FullQuantTableGridControl m_grid;

//=========================================================
//  Constructor
//

	internal ISTDMZverNamePropertyDescriptor( FQRowPath rowPath, FullQuantTableGridControl grid ) : 
		base( ColName, null )
	{
		m_rowPath = rowPath;

		m_grid = grid;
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
		get { return m_rowPath.BandName; }
	}

	internal override string ColumnName
	{
		get { return ColName; }
	}

	internal override string GroupName
	{
		get { return m_rowPath.GroupName; }
	}

	internal override string GroupCaption
	{
		get { return m_rowPath.GroupCaption; }
	}

	/// <summary>
	/// With the 'as' cast, a path that resolves to anything other than a DataRow gives null here.
	/// </summary>
	internal DataRow GetRow( DataRowView rowView )
	{
		return m_rowPath.GetRow( rowView ) as DataRow;
	}

//=========================================================
//  Deletegates from PropertyDescritor
//

	public override string Name
	{
		get { return ColName; }
	}

	public override Type ComponentType
	{
		get { return typeof( DataRowView ); }
	}

	public override Type PropertyType
	{
		get { return typeof( string ); }
	}

	public override bool IsReadOnly
	{
		get { return false; }
	}

	public override bool CanResetValue( object component )
	{
		return false;
	}

	public override bool ShouldSerializeValue( object component )
	{
		throw new NotImplementedException();
	}

	public override object GetValue( object component )
	{
		try
		{
			// Named property
			DataRowView rowView = component as DataRowView;

			if ( rowView == null )
				return DBNull.Value;

			DataRow parentRow = rowView.Row;

			// Only a target compound row can yield a value; any other row type gives an empty
			// cell.
			QuantDataSet.TargetCompoundRow targetCompoundRow = parentRow as QuantDataSet.TargetCompoundRow;
			// Does lookup from child row to parent row
			if ( targetCompoundRow == null )
				return DBNull.Value;

			if ( targetCompoundRow.IsISTDCompoundIDNull() )
				return MethodTableConfiguration.GetCellTextNoIstd;

			MethodDataSet methodDS = m_grid.PresentationState.Context.MethodDataSet;

			// The ISTD is looked up in the same batch and sample as the target, with its
			// ISTDCompoundID used as the compound ID. If no row matches, the result is DBNull.
			QuantDataSet.TargetCompoundRow istdRow = methodDS.TargetCompound.FindByBatchIDSampleIDCompoundID( 
				targetCompoundRow.BatchID,
				targetCompoundRow.SampleID,
				targetCompoundRow.ISTDCompoundID );
			if ( istdRow == null )
				return DBNull.Value;

			if ( istdRow.IsCompoundNameNull() )
			{   
				// With no compound name, the ISTD is labelled by method retention time, e.g.
				// "RT<1.25>". If that is missing too, the cell stays empty.
				if ( istdRow.IsMethodRetentionTimeNull() )
					return DBNull.Value;
				else
					return String.Format( "RT<{0}>", 
						istdRow.MethodRetentionTime.ToString() );
			}
			else
			{
				// Returns the stored column value of the ISTD row, which is known not to be null
				// on this branch.
				return istdRow[TargetCompound.CompoundName];
			}
		}
		catch ( DataException )
		{
			// Any DataException during the lookup leaves the cell empty; other exceptions
			// propagate to the caller.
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

}  // ISTDMZverNamePropertyDescriptor
}  // namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
