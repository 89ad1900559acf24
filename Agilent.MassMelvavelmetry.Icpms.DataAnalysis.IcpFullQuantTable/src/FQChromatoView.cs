/*
 * Serves the target compound table of the method data set to the full-quant grid, and adds one
 * column for each calibration level found on the first target compound row. Initialize raises a
 * descriptor-added list change so the grid reads GetItemProperties again, then reapplies the grid
 * configuration, fits column widths and resets sorting; OnCommandEnd repeats this after each
 * command. GetItemProperties records how many level columns it built, which GetLevelID reports,
 * and removes relation descriptors so they do not become child bands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Collections;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using QuantDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
/// <summary>
/// ICollection is declared again only to replace Count; the other ICollection members come from
/// DataView.
/// </summary>
internal class FQChromatoView : FQTableViewBase, ITypedList, ICollection
{
//=========================================================
//  Constants
//

	// For trace
	private const string CatBase   = "FQChromatoView";
	private const string CatEnter  = "[Enter]" + CatBase;
	private const string CatFinsh  = "[Finish]" + CatBase;
	internal  const string FQQualifierGroupKey = "FQQualifier";

//=========================================================
//  Member Variables
//

	private int               m_levelCount;

//=========================================================
//  Constructor
//

	internal FQChromatoView( FullQuantTableGridControl grid ) : 
		base( grid, grid.PresentationState.Context.MethodDataSet.TargetCompound )
	{ 
	}

	protected override void Dispose( bool disposing )
	{
		base.Dispose( disposing );
	}

//=========================================================
//  Properties
//

	#region  ICollection implementation

	int ICollection.Count
	{
		get 
		{
			// A disposed view, whose grid reference is cleared, or a grid that is suspending
			// reports no rows, so the grid sees an empty list meanwhile.
			if ( m_grid == null )
				return 0;

			if ( m_grid.IsSuspending == true )
				return 0;

			return this.Count;
		}
	}

	#endregion  // ICollection implementation

//=========================================================
//  Auxiliary Method
//

	internal override void Initialize()
	{
		m_grid.BeginUpdate();
		// PropertyDescriptorAdded makes bound consumers call GetItemProperties again, which
		// rebuilds the level columns. The event is dropped if list changes are suspended in the
		// base class.
		this.OnListChanged( new ListChangedEventArgs( ListChangedType.PropertyDescriptorAdded, 0 ) );
		m_grid.EndUpdate();

		// Configuration and widths are applied after the schema change because the grid's columns
		// have just been recreated.
		m_grid.Config.ApplyTo( m_grid );
		AutoFitColumns( true );
		m_grid.ResetSort();
	}

	public override PropertyDescriptorCollection GetItemProperties( PropertyDescriptor[] list )
	{
		// A temporary DataView over the same table supplies the table's own column and relation
		// descriptors and is disposed afterwards. They are copied into a new collection so that
		// entries can be added and removed.
		using ( DataView view = new DataView( this.Table ) ) 
		{
			PropertyDescriptorCollection descriptorCollection = 
				((ITypedList)view).GetItemProperties( list );
			PropertyDescriptor[] newList = 
				new PropertyDescriptor[descriptorCollection.Count];
			descriptorCollection.CopyTo( newList, 0 );
			PropertyDescriptorCollection returnCollection = new PropertyDescriptorCollection( newList );

			// A null accessor list means the root band is being described; child bands get only
			// the table's descriptors, minus the relations.
			if ( list == null )
			{
				FQRowPath rowPath = new FQTargetCompoundTableRowPath( this );
				returnCollection.Add( new ISTDMZverNamePropertyDescriptor( rowPath, m_grid ) );
			}

			if ( list == null )
			{
				MethodDataSet methodDS = m_grid.PresentationState.Context.MethodDataSet;
				int rowCount = methodDS.TargetCompound.Rows.Count;
				// Level columns come from the first row in the view only. With no rows, no level
				// columns are added and the level count becomes zero.
				QuantDataSet.TargetCompoundRow targetCompoundRow = this.Count > 0 ? 
					this[0].Row as QuantDataSet.TargetCompoundRow : null;
				QuantDataSet.CalibrationRow[] calibrationRows = targetCompoundRow != null ? 
					targetCompoundRow.GetCalibrationRows() :
					new QuantDataSet.CalibrationRow[0];

				Dictionary<CalibrationCompoundKey, QuantDataSet.CalibrationRow> dicCalibrationCompoundRow
					= new Dictionary<CalibrationCompoundKey, QuantDataSet.CalibrationRow>();
				for ( int i=0; i<calibrationRows.Length; i++ )
				{
					QuantDataSet.CalibrationRow calibrationRow = calibrationRows[i];

					CalibrationCompoundKey key = new CalibrationCompoundKey( calibrationRow );
					// Rows that share a level name collapse into one key, and the first row is
					// kept. For level names 2, 1, 2 the sort below yields keys 1 and 2, so two
					// columns are added.
					if ( !dicCalibrationCompoundRow.ContainsKey( key ) )
						dicCalibrationCompoundRow.Add( key, calibrationRow );
				}

				List<CalibrationCompoundKey> keys = new List<CalibrationCompoundKey>( dicCalibrationCompoundRow.Keys );
				keys.Sort();

				foreach ( CalibrationCompoundKey key in keys )
				{
					QuantDataSet.CalibrationRow calibrationRow = dicCalibrationCompoundRow[key];
					FQCalibrationRowPath rowPath = new FQCalibrationRowPath( this, key );
					// The column supplies only the descriptor's type, read-only flag and base
					// name; the row path decides which calibration row is read.
					DataColumn column =
						methodDS.Calibration.Columns[Calibration.LevelConcentration];	// Any column can be used instead

					returnCollection.Add( new FQTargetCompoundPropertyDescriptor( rowPath, column ) );
				}

				// This is updated only on root requests, so GetLevelID keeps the last root count
				// while child bands are described.
				m_levelCount = keys.Count;
			}

			PropertyDescriptor property;

			// Indexing by name returns null when the relation is absent, so each removal is
			// conditional.
			property = returnCollection[SchemaConsts.RelationFkBatchTargetCompound];
			if ( property != null )
				returnCollection.Remove( property );

			property = returnCollection[SchemaConsts.RelationFkPeakPeakQualifier];
			if ( property != null )
				returnCollection.Remove( property );

			property = returnCollection[SchemaConsts.RelationFkTargetCompoundCalibration];
			if ( property != null )
				returnCollection.Remove( property );

			property = returnCollection[SchemaConsts.RelationFkTargetCompoundPeak];
			if ( property != null )
				returnCollection.Remove( property );

			property = returnCollection[SchemaConsts.RelationFkTargetQualifierPeakQualifier];
			if ( property != null )
				returnCollection.Remove( property );

			property = returnCollection[SchemaConsts.RelationTargetCompoundISTDCompoundID];
			if ( property != null )
				returnCollection.Remove( property );

			return returnCollection;
		}
	}

	internal override void OnNavigationChange()
	{
		throw new Exception("The method or operation is not implemented.");
	}

	internal override void OnHighlightMethodInfo()
	{
		throw new Exception("The method or operation is not implemented.");
	}

	internal override void OnCommandEnd()
	{
		// Recreate a rows in MethodDataSet
		Initialize();
	}

	/// <summary>
	/// Passing false leaves alone any column whose width is already marked as updated.
	/// </summary>
	internal override void OnConfigApplied()
	{ 
		Trace.WriteLineIf( ts.TraceVerbose, "Enter - OnCOnfigApplied", CatEnter );

		AutoFitColumns( false );

		Trace.WriteLineIf( ts.TraceVerbose, "Finish - OnConfigApplied", CatFinsh );
	}

	internal override int GetLevelID
	{
		get
		{
			return m_levelCount;
		}
	}

	internal override bool IsFlat
	{
		get { return false; }
	}


	/// <summary>
	/// This goes through the base OnListChanged, so the event is still dropped while list changes
	/// are suspended.
	/// </summary>
	internal override void LargeDataSetChange( ListChangedEventArgs e )
	{
		// Show properties
		base.OnListChanged( e );
	}

}  // FQChromatoView
}  // namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
